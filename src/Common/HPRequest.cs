/*
 * Reads named values of the current HTTP request through HttpRequest's combined indexer, so it
 * needs HttpContext.Current and yields "" or 0 when a value is missing or unparsable.
 */
using System.Web;

namespace SMSCommon
{
    /// <summary>
    /// 当前请求的参数(查询串或表单), 缺少或格式不对时为 "" 或 0
    /// </summary>
    public static class HPRequest
    {
        public static string GetString(string name)
        {
            return HttpContext.Current.Request[name] ?? "";
        }

        public static int GetInt(string name)
        {
            int value;
            // TryParse leaves value at 0 on failure, so "12a" returns 0.
            int.TryParse(GetString(name), out value);
            return value;
        }

        public static decimal GetDecimal(string name)
        {
            decimal value;
            decimal.TryParse(GetString(name), out value);
            return value;
        }
    }
}
