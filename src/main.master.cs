/*
 * Master page that gives markup and subclasses typed access to the current request's profile and
 * application instance; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Configuration;

public partial class Main : System.Web.UI.MasterPage
{
    protected DefaultProfile Profile
    {
        // The cast throws InvalidCastException if the request's profile is not a DefaultProfile.
        get { return (DefaultProfile)Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
