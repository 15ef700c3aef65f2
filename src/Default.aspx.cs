/*
 * Handles the login form. A POST checks UserID and Password through UserDao.Login; on success it
 * stores the returned user in the session under "userinfo" and redirects to web/Index.aspx.
 */
using System;
using System.Web;

public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string Message;

    protected void Page_Load(object sender, EventArgs args)
    {
        // GET and other requests just render the form.
        if (Request.HttpMethod != "POST")
        {
            return;
        }
        using (Dao.UserDao dao = new Dao.UserDao())
        {
            Model.SysUser user = dao.Login(Request.Form["UserID"], Request.Form["Password"]);
            // A null user means the credentials did not match; the session is left unchanged and
            // Message carries the error text.
            if (user == null)
            {
                Message = "用户名或密码错误！";
                return;
            }
            Session["userinfo"] = user;
            Response.Redirect("web/Index.aspx");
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
