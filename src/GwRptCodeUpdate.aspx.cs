using System;
using System.Web;

public class GwRptCodeUpdate : PageBase<Model.SysUser>, System.Web.SessionState.IRequiresSessionState
{
    public Dao.RptCode CurrentCode { get; set; }

    public string Action { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks do nothing; every action arrives as a request value on a normal GET or POST.
        if (IsPostBack)
        {
            return;
        }
        // Rights used: 1031 for add, 1032 for edit, 1034 for delete. A request with no known
        // action shows an empty add form and also needs 1031.
        Action = Request["action"];
        if (Action == "addDeal")
        {
            CheckRight("1031", Common.FailedOperation.Redirect);
            SaveAddForm();
            return;
        }
        if (Action == "editDeal")
        {
            CheckRight("1032", Common.FailedOperation.Redirect);
            SaveEditForm();
            return;
        }
        if (Action == "edit")
        {
            CheckRight("1032", Common.FailedOperation.Redirect);
            using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
            {
                string oldCode = Request["OldCode"];
                CurrentCode = dao.GetRptCode(oldCode);
            }
        }
        else if (Action == "del")
        {
            CheckRight("1034", Common.FailedOperation.Redirect);
            using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
            {
                string oldCode = Request["OldCode"];
                if (dao.DeleteCode(oldCode))
                {
                    Response.Write("<script type='text/javascript'>alert('删除成功！');location.href='GwRptCode.aspx';</script>");
                    // Response.End stops the page right after the script, so the form is never
                    // rendered.
                    Response.End();
                }
                else
                {
                    Response.Write("<script type='text/javascript'>alert('删除失败！');location.href='GwRptCode.aspx';</script>");
                    Response.End();
                }
            }
        }
        else if (Action == "delSelect")
        {
            CheckRight("1034", Common.FailedOperation.Redirect);
            using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
            {
                // Codes are comma-separated and empty entries are dropped. A missing or empty
                // value deletes nothing and reports success.
                string[] codes = (Request["OldCode"] ?? "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                bool failed = false;
                // A failure does not stop the loop. The remaining codes are still deleted, but the
                // whole batch is reported as failed.
                foreach (string code in codes)
                {
                    if (!dao.DeleteCode(code))
                    {
                        failed = true;
                    }
                }
                if (!failed)
                {
                    Response.Write("<script type='text/javascript'>alert('删除成功！');location.href='GwRptCode.aspx';</script>");
                    Response.End();
                }
                else
                {
                    Response.Write("<script type='text/javascript'>alert('删除失败！');location.href='GwRptCode.aspx';</script>");
                    Response.End();
                }
            }
        }
        else
        {
            CheckRight("1031", Common.FailedOperation.Redirect);
            CurrentCode = new Dao.RptCode();
        }
    }

    protected void SaveAddForm()
    {
        Dao.RptCode code = new Dao.RptCode();
        code.OldCode = Request["OldCode"];
        code.NewCode = Request["NewCode"];
        code.Remark = Request["Remark"];
        using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
        {
            // Both codes need at least 3 characters. Response.End stops the request here, so
            // AddCode is never reached with short codes.
            if (string.IsNullOrEmpty(code.OldCode) || code.OldCode.Length < 3 || string.IsNullOrEmpty(code.NewCode) || code.NewCode.Length < 3)
            {
                // history.go(-1) returns to the filled-in form instead of reloading the list.
                Response.Write("<script type='text/javascript'>alert('新旧代码不能少于3位！');history.go(-1);</script>");
                Response.End();
            }
            if (dao.AddCode(code))
            {
                Response.Write("<script type='text/javascript'>alert('添加成功！');location.href='GwRptCode.aspx';</script>");
                Response.End();
            }
            else
            {
                Response.Write("<script type='text/javascript'>alert('添加失败！');history.go(-1);</script>");
                Response.End();
            }
        }
    }

    protected void SaveEditForm()
    {
        Dao.RptCode code = new Dao.RptCode();
        code.OldCode = Request["OldCode"];
        code.NewCode = Request["NewCode"];
        code.Remark = Request["Remark"];
        using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
        {
            if (dao.UpdateCode(code))
            {
                Response.Write("<script type='text/javascript'>alert('修改成功！');location.href='GwRptCode.aspx';</script>;");
                Response.End();
            }
            else
            {
                Response.Write("<script type='text/javascript'>alert('修改失败！');history.go(-1);</script>");
                Response.End();
            }
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
