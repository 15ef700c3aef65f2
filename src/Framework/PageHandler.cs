/*
 * Base class for AJAX handlers. It builds a PageContext, refuses requests with no logged-in user,
 * runs the subclass's ProcessRequestInternal and writes the returned result as JSON. Other
 * exceptions become a failed result that carries the exception message.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Newtonsoft.Json;

/// <summary>
/// AJAX处理程序基类：结果以JSON输出，异常转为 {"OK":false,"Message":异常信息}
/// </summary>
public abstract class PageHandler<T> : IHttpHandler, IRequiresSessionState where T : Model.SysUser
{
    /// <summary>
    /// Subclasses return the result to serialize and report errors by throwing.
    /// </summary>
    public abstract JsonPageResult ProcessRequestInternal(PageContext<T> context);

    public void ProcessRequest(HttpContext context)
    {
        PageContext<T> pageContext = new PageContext<T>(context);
        JsonPageResult result;
        if (pageContext.User == null)
        {
            result = new JsonPageResult(false, "登录已失效，请重新登录！");
        }
        else
        {
            try
            {
                result = ProcessRequestInternal(pageContext);
            }
            catch (ThreadAbortException)
            {
                // Rethrown so that a Redirect or End inside the subclass, for example from
                // CheckRight, ends the request instead of being written out as JSON.
                throw;
            }
            catch (Exception ex)
            {
                result = new JsonPageResult(false, ex.Message);
            }
        }
        context.Response.ContentType = "application/json";
        context.Response.Write(JsonConvert.SerializeObject(result));
    }

    public bool IsReusable
    {
        // false means a handler instance is not reused across requests.
        get { return false; }
    }
}
