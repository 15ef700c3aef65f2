using System;
using System.Data;
using System.Text;
using System.Web;
using Common;
using Dao;
using Model;

public class GwTransferHandler : PageHandler<SysUser>
{
    /// <summary>
    /// Save and DeleteMobile use this instance; LoadGwTransfer opens and disposes its own.
    /// </summary>
    GwTransferDao _dao = new GwTransferDao();
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");
        switch (action)
        {
            case "loadGwTransfer":
                return LoadGwTransfer(context);
            case "save":
                return Save(context);
            case "deleteMobile":
                return DeleteMobile(context);
            default:
                // A missing or unknown action throws, and the message includes the value that was
                // received.
                throw new Exception("Invalid Action=" + action);
        }
    }

    /// <summary>
    /// 加载转运手机号(上级运营商查询)
    /// </summary>
    private JsonPageResult LoadGwTransfer(PageContext<SysUser> context)
    {
        string mobile = context.GetString("mobile");
        int total = 0;
        // Defaults are page 1 with 20 rows when the request leaves these out.
        int pageIndex = context.GetInt("pageIndex", 1);
        int pageSize = context.GetInt("pageSize", 20);
        string html = "";
        using (GwTransferDao dao = new GwTransferDao())
        {
            var data = dao.LoadInfoList(mobile, out total, pageIndex, pageSize);
            if (data != null && data.Count > 0)
            {
                foreach (var item in data)
                {
                    // Mobile and Operator are HTML-encoded before they are joined into the markup.
                    html += "<tr ><td>" + HttpUtility.HtmlEncode(item.Mobile) + "</td><td>" + HttpUtility.HtmlEncode(item.Operator) + "</td>";
                    html += "<td>";
                    html += string.Format("<a class=\"action-delete btnbtn btn btn-default btn-xs\" href=\"javascript:;\" data-id=\"{0}\">", item.Id);
                    html += "<i class='fa fa-trash'></i>&nbsp;删除 </a>";
                    html += "</td>";
                    html += "</tr>";
                }
            }
            else
            {
                // colspan 3 matches the three cells of a data row: mobile, operator and the delete
                // link.
                html += "<tr><td colspan=\"3\" style=\"text-align: center;\">暂无信息</td></tr>";
            }
        }
        // total covers all matches, so the client pager can work out page counts from it.
        return new JsonPageResult(true, new { html = html, total = total });
    }

    /// <summary>
    /// 保存数据 
    /// </summary>
    private JsonPageResult Save(PageContext<SysUser> context)
    {
        string telphone = context.GetString("telphone");
        string selectId = context.GetString("selectId");

        if (string.IsNullOrEmpty(telphone))
        {
            throw new ArgumentException("手机号码称不能为空！");
        }
        // Duplicate numbers are rejected before insert; the exception message goes back to the
        // page as the error text.
        if (_dao.IsExitsMobile(telphone))
        {
            throw new ArgumentException("手机号码已存在！");
        }

        // selectId is stored as Operator exactly as received.
        _dao.Add(new Model.GwTransfer() { Mobile = telphone,  Operator = selectId });
        return new JsonPageResult(true, "创建成功！");
    }

    /// <summary>
    /// 删除手机号
    /// </summary>
    private JsonPageResult DeleteMobile(PageContext<SysUser> context)
    {
        int mobileId = context.GetInt("mobileId");
        _dao.Delete(mobileId);
        return new JsonPageResult(true, "删除号码成功！");
    }
}
