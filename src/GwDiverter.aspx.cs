/*
 * Code-behind base for the diverter list page; its Page_Load runs CheckRight with right "106" and
 * the Redirect failure mode before the page renders.
 */
using System;
using System.Web;

public class _GwDiverter : PageBase<Model.SysUser>, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckRight("106", Common.FailedOperation.Redirect);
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
