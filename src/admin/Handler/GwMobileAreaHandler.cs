/*
 * JSON handler that dispatches on the "action" parameter. Only "loadMobileAreaPageList" is routed,
 * and any other value throws. That action reads segment, province and card-type filters plus
 * paging values. It queries one page of mobile segment records through a DAO field shared by the
 * instance's calls. It renders the records as HTML table rows and returns that markup together
 * with the total record count.
 */
using Common;
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Dao;
public class GwMobileAreaHandler : PageHandler<SysUser>
{
    /// <summary>
    /// Created once per handler instance and reused by every call on that instance.
    /// </summary>
    GwMobileAreaDao mobileAreaDao = new GwMobileAreaDao();

    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");
        switch (action)
        {
            case "loadMobileAreaPageList":
                return LoadMobileAreaPageList(context);
            default:
                // The rejected value is put into the exception message.
                throw new Exception("Invalid Action=" + action);
        }
    }

    /// <summary>
    ///  添加手机号段
    /// </summary>
    public JsonPageResult AddMobileArea(PageContext<SysUser> context)
    {
        string mobileSegment = context.GetString("mobileSegment");
        string city = context.GetString("city");
        string province = context.GetString("province");
        string cardType = context.GetString("cardType");
        return new JsonPageResult(true, "创建号段成功！");
    }

    public JsonPageResult LoadMobileAreaPageList(PageContext<SysUser> context)
    {
        string segment = context.GetString("segment");
        string province = context.GetString("province");
        string cardtype = context.GetString("cardtype");
        int totalCount = 0;
        // Defaults of 20 rows per page and page 1 are passed for absent paging parameters.
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);
        var sb = new StringBuilder();
        // An empty string fills the DAO's second filter argument; totalCount is returned through
        // the out parameter.
        var list = mobileAreaDao.MobilAreaPageList(segment, "", province, cardtype, out totalCount, pageSize, pageIndex);
        // The branch tests totalCount, not the page's rows, so a page past the end with a nonzero
        // total renders no rows and no empty message.
        if (totalCount != 0)
        {
            foreach (var item in list)
            {
                sb.Append("<tr>");
                sb.AppendFormat("<td>{0}</td>", item.ID);
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.MobileSegment));
                // Province and city share one cell as "Province-City", each HTML-encoded
                // separately.
                sb.AppendFormat("<td>{0}-{1}</td>", HttpUtility.HtmlEncode(item.Province), HttpUtility.HtmlEncode(item.City));
                sb.AppendFormat("<td>暂无可操作</td>");
                sb.Append("</tr>");
            }
        }
        else
        {
            // The empty message is a bare cell with no row tag, spanning 8 columns while data rows
            // have 4.
            sb.AppendFormat("<td colspan='8' style='text-align: center;'>暂无数据</td>");
        }

        return new JsonPageResult(true, new { html = sb.ToString(), total = totalCount });
    }
}
