/*
 * Serves an operation log page that needs session state. Page_Load checks the page right and
 * throws on failure, then stores the client IP and the direct host address in public fields for
 * the markup. MenuOptions builds the option list for the menu type dropdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Common;
using Dao;
using System.Data.SqlClient;
using Model;
public partial class SysOperationLog : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// IP
    /// </summary>
    public string IP;
    /// <summary>
    /// 请求的直连地址
    /// </summary>
    public string UserHostAddress;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("404", FailedOperation.ThrowException);
        IP = AppContext.ClientIP;
        UserHostAddress = this.Request.UserHostAddress;
    }

    protected string MenuOptions()
    {
        StringBuilder sb = new StringBuilder();
        using (UserDao dao = new UserDao())
        {
            List<SysMenu> list = dao.LoadSysMenuIDList(0, 1);
            // With no menus, a single placeholder option with an empty value is the only entry.
            if (list.Count == 0)
            {
                sb.Append("<option value=\"\">暂无编号</option>");
            }
            else
            {
                sb.Append("<option value=\"\">类型</option>");
                foreach (var op in list)
                {
                    // The value is attribute-encoded, and the visible text "MenuID-MenuName" is
                    // HTML-encoded.
                    sb.AppendFormat("<option value=\"{0}\">{1}-{2}</option>", HttpUtility.HtmlAttributeEncode(Convert.ToString(op.MenuID)), HttpUtility.HtmlEncode(op.MenuID), HttpUtility.HtmlEncode(op.MenuName));
                }
            }
            return sb.ToString();
        }
    }
}
