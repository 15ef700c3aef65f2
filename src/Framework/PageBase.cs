/*
 * Gives back-office pages a PageContext that is built on first use. It also offers a right check
 * that first sends a page with no logged-in user to Session.aspx.
 */
using Common;

/// <summary>
/// 后台页面基类：未登录的用户转到Session.aspx
/// </summary>
public class PageBase<T> : System.Web.UI.Page where T : Model.SysUser
{
    private PageContext<T> _AppContext;

    public PageContext<T> AppContext
    {
        get
        {
            // Built from the page's HttpContext on first access and reused for the rest of the
            // request.
            if (_AppContext == null)
            {
                _AppContext = new PageContext<T>(Context);
            }
            return _AppContext;
        }
    }

    public void CheckRight(string rightId, FailedOperation operation)
    {
        if (AppContext.User == null)
        {
            // Response.Redirect with one argument ends the response by aborting the thread, so the
            // right check below is not reached.
            Response.Redirect("~/Session.aspx");
        }
        AppContext.CheckRight(rightId, operation);
    }
}
