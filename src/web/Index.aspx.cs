/*
 * Page load does no work, whether first request or postback.
 */
using System;
using System.Web.UI;
public partial class Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            return;
        }
    }
}
