/*
 * Wraps the current HttpContext for handlers and resolves the caller's address, preferring the
 * first X-Forwarded-For entry (for "a, b" that is "a") over the direct connection address.
 */
using System.Web;

/// <summary>
/// 请求上下文
/// </summary>
public class HandlerContext
{
    public HandlerContext(HttpContext context)
    {
        this.Context = context;
    }

    public HttpContext Context { get; private set; }

    /// <summary>
    /// 客户端IP(经过代理时取X-Forwarded-For的第一个地址)
    /// </summary>
    public string ClientIP
    {
        get
        {
            string forwarded = Context.Request.Headers["X-Forwarded-For"];
            if (!string.IsNullOrEmpty(forwarded))
            {
                return forwarded.Split(',')[0].Trim();
            }
            return Context.Request.UserHostAddress;
        }
    }
}
