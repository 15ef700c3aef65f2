/*
 * Base ASP.NET page for the SP account edit pages: it reads SpID from the request, caches the full
 * access-point list per page instance, and offers helpers for lenient conversion, trimming and
 * browser alerts.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using DataAccess;
using SMSCommon;
using SMSModel;

namespace WCommon
{
    /// <summary>
    /// SP账号编辑页的基类
    /// </summary>
    public class WebBase : Page
    {
        private List<AP> _ApList;

        /// <summary>
        /// 请求的SpID
        /// </summary>
        protected string SpID
        {
            get { return HPRequest.GetString("SpID"); }
        }

        /// <summary>
        /// 编辑的SP账号, 新增时为null
        /// </summary>
        protected GwSp GwSp { get; set; }

        /// <summary>
        /// 全部接入点
        /// </summary>
        protected List<AP> ApList
        {
            get
            {
                // Loaded once per page instance with no filter, ordered by APID; later reads reuse
                // the same list.
                if (_ApList == null)
                {
                    _ApList = BLLFactory<AP>.Instance.FindList("", "APID");
                }
                return _ApList;
            }
        }

        /// <summary>
        /// 转换失败时为default(T)
        /// </summary>
        protected T ConvertTo<T>(string value)
        {
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                // Any conversion failure yields default(T), e.g. ConvertTo<int>("abc") gives 0.
                return default(T);
            }
        }

        /// <summary>
        /// 在浏览器弹出提示
        /// </summary>
        protected void MessageBox(string message)
        {
            // The message is JavaScript-escaped so quotes cannot end the alert string; because the
            // type and key are fixed, a second call in the same request is not registered again.
            ClientScript.RegisterStartupScript(typeof(WebBase), "MessageBox", "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
        }

        protected string NText(string value)
        {
            return value == null ? "" : value.Trim();
        }
    }
}
