/*
 * Ends the session and tells the user that the login has expired. It removes "userinfo", the key
 * Default.aspx sets at login, abandons the session, and writes a script that shows an alert and
 * sends the parent frame to Default.aspx.
 */
using System;
using System.Web;

public class _Session : PageBase<Model.SysUser>, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Session.Remove("userinfo");
        this.Session.Abandon();
        Response.Write("<script type='text/javascript'>alert('您很久未操作系统，登陆失效，请重新登陆!');parent.location.href='Default.aspx';</script>");
    }

    protected void WriteJs(string jsContent)
    {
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
