/*
 * Wraps an HttpContext for pages and handlers. It reads request values as strings, ints or dates
 * with fallbacks, finds the logged-in user under the session key "userinfo", and checks that
 * user's rights. CheckRight picks its reaction to a missing right from the FailedOperation value,
 * and it throws if the response has not already been ended.
 */
using System;
using System.Web;
using Common;

/// <summary>
/// 页面和处理程序的上下文：请求参数、当前用户和权限
/// </summary>
public class PageContext<T> : HandlerContext where T : Model.SysUser
{
    public PageContext(HttpContext context)
        : base(context)
    {
    }

    /// <summary>
    /// 当前登录用户，未登录时为null
    /// </summary>
    public T User
    {
        // Null both when there is no session and when the stored object is not a T.
        get { return Context.Session == null ? null : Context.Session["userinfo"] as T; }
    }

    public string OperatorID
    {
        // Throws NullReferenceException when nobody is logged in, so call it only after User has
        // been checked.
        get { return User.UserID; }
    }

    public string GetString(string name)
    {
        // Request[name] searches the query string, form, cookies and server variables; a missing
        // name gives "".
        return Context.Request[name] ?? string.Empty;
    }

    public int GetInt(string name)
    {
        return GetInt(name, 0);
    }

    public int GetInt(string name, int defaultValue)
    {
        int value;
        // A value such as "abc" or "" yields defaultValue, and GetInt(name) uses 0.
        return int.TryParse(GetString(name), out value) ? value : defaultValue;
    }

    public DateTime GetDateTime(string name)
    {
        DateTime value;
        // If parsing fails, value stays DateTime.MinValue.
        DateTime.TryParse(GetString(name), out value);
        return value;
    }

    public bool HasRight(string rightId)
    {
        return User != null && User.HasRight(rightId);
    }

    public bool ContainsTargetID(string rightId, string targetId)
    {
        return User != null && User.ContainsTargetID(rightId, targetId);
    }

    public void CheckRight(string rightId, FailedOperation operation)
    {
        if (HasRight(rightId))
        {
            return;
        }
        string message = "您没有此操作的权限(" + rightId + ")！";
        switch (operation)
        {
            case FailedOperation.Redirect:
                // Redirect aborts the thread, so the throw below is not reached on this path.
                Context.Response.Redirect("~/web/Index.aspx");
                break;
            case FailedOperation.Text:
                Context.Response.Clear();
                Context.Response.ContentType = "text/plain";
                Context.Response.Write(message);
                // End also aborts the thread, so the client receives only the plain-text message.
                Context.Response.End();
                break;
        }
        // Reached for any other operation, such as ThrowException. Inside PageHandler this turns
        // into a failed JSON result.
        throw new Exception(message);
    }
}
