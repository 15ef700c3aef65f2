/*
 * Serves the message audit screen's AJAX actions: listing cached messages as HTML rows, loading
 * details for one hash code, and setting the audit status for one or many hash codes. Each action
 * opens its own GwAuditCacheDao inside a using block. Messages are identified by hash code: Load
 * puts it in each row's checkbox and buttons, and the update actions read it back. Batch updates
 * collect per-item failures in the result text instead of failing the whole request.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using Dao;
using Model;
using Common;


public class GwAuditCacheHandler : PageHandler<SysUser>
{
    private Dao.GwSpDao _Dao = new GwSpDao();
    /// <summary>
    /// Dispatches on the "action" parameter. A missing or unknown value throws, so no result is
    /// returned.
    /// </summary>
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");
        switch (action)
        {
            case "auditAll": return AuditAll(context);
            case "approveAll": return ApproveAll(context);
            case "saveAudit": return SaveAudit(context);
            case "loadDetail": return loadDetail(context);
            case "load": return Load(context);
            default:
                throw new Exception("Invalid Action=" + action);
        }
    }

    /// <summary>
    /// Returns whatever the DAO loads for the hash code within the given time range, wrapped as a
    /// successful result.
    /// </summary>
    private JsonPageResult loadDetail(PageContext<SysUser> context)
    {
        string hashCode = context.GetString("hashCode");
        DateTime startTime = context.GetDateTime("startTime");
        DateTime endTime = context.GetDateTime("endTime");
        using (var dao = new GwAuditCacheDao())
        {
            var result = dao.LoadDetail(startTime,endTime, hashCode);
            return new JsonPageResult(true, result);
        }
    }

    /// <summary>
    /// Reads the filters and paging values, defaulting to 20 rows on page 1. Returns an object
    /// holding the row HTML and totalCount, which the DAO fills through ref.
    /// </summary>
    private JsonPageResult Load(PageContext<SysUser> context)
    {
        DateTime startTime =context.GetDateTime("StartTime");
        DateTime endTime = context.GetDateTime("EndTime");
        int status = context.GetInt("auditingStatus");
        string content = context.GetString("content");
        string spIds = context.GetString("spids");
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);
        using (var dao = new GwAuditCacheDao())
        {
            StringBuilder html = new StringBuilder();
            var cacheTable = dao.LoadCache(startTime,endTime, status, content, spIds, ref totalCount, pageSize, pageIndex);
            if (cacheTable.Rows.Count > 0)
            {

                foreach (System.Data.DataRow row in cacheTable.Rows)
                {
                    DataRowReader reader = new DataRowReader(row);
                    html.Append("<tr>");
                    // The checkbox starts checked, so every listed message begins selected. Its
                    // value is the hash code that the batch actions receive.
                    html.AppendFormat("<td><input type=\"checkbox\" name=\"hashCode\" checked value=\"{0}\" /></td>", reader.GetString("HASH_CODE"));
                    // Text columns are HTML-encoded, so message content renders as text.
                    html.Append("<td>" + HttpUtility.HtmlEncode(reader.GetString("SP_ID")) + "</td>");
                    html.Append("<td>" + HttpUtility.HtmlEncode(reader.GetString("OP_NAME")) + "</td>");
                    html.Append("<td>" + HttpUtility.HtmlEncode(reader.GetString("MSG_CONTENT")) + "</td>");
                    html.Append("<td>" + HttpUtility.HtmlEncode(reader.GetString("KEYWORD")) + "</td>");
                    //统计
                    var cnt = reader.GetInt("CNT");
                    // A details button appears only when more than one message shares the hash
                    // code. Its data-id is the hash code that loadDetail takes.
                    if (cnt > 1)
                    {

                        html.Append("<td>" + cnt + string.Format("  <a href=\"javascript:;\" class=\"btn btn-xs btn-primary action-load-detail\"  data-id=\"{0}\"> <i class=\"fa fa-plus\"></i></a></td>", reader.GetString("HASH_CODE")));
                    }
                    else
                    {
                        html.Append("<td>" + cnt + "</td>");
                    }
                    //操作
                    html.Append("<td>");
                    // Each row gets three buttons, each carrying the row's hash code and a fixed
                    // data-status value of 4, 5 or 10.
                    html.AppendFormat("<a class=\"btn btn-primary btn-xs action-audit\" href=\"javascript:;\" data-id=\"{0}\" data-status=\"4\">直接通过</a> \r\n                                            <a class=\"action-audit btn btn-danger btn-xs\" href=\"javascript:;\" data-id=\"{0}\" data-status=\"5\">直接拒绝</a> \r\n                                            <a class=\"action-audit btn btn-warning btn-xs\" href=\"javascript:;\" data-status=\"10\" data-id=\"{0}\">待鉴定</a>", reader.GetString("HASH_CODE"));
                    html.AppendFormat("</a>");
                    html.AppendFormat("</td>");
                    html.AppendFormat("</tr>");
                }
            }
            else
            {
                // With no rows, a single placeholder row spans 10 columns.
                html.AppendFormat("<tr><td colspan=\"10\" style=\"padding-left:5px;\">暂无信息</td></tr>");
            }
            return new JsonPageResult(true, new { html = html.ToString(), totalCount = totalCount });
        };
    }

    /// <summary>
    /// Sets every submitted hash code to Approved on the chosen channel. An opid of 0 is rejected
    /// with an ArgumentException before any update runs.
    /// </summary>
    private JsonPageResult ApproveAll(PageContext<SysUser> context)
    {
        AuditingStatus status = AuditingStatus.Approved;
        int opId = context.GetInt("opid");
        if (opId == 0)
        {
            throw new ArgumentException("请选择正确的通道！");
        }

        using (GwAuditCacheDao cacheDao = new GwAuditCacheDao())
        {
            //当前短信记录的flag
            string[] hashCodes = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(context.GetString("hashCodes"));
            // Distinct makes a repeated hash code update once and count once. For example,
            // ["a","a","b"] gives two updates and a total of 2.
            var list = hashCodes.Distinct();

            StringBuilder resultText = new StringBuilder();
            foreach (string hashCode in list)
            {
                //修改缓存表成批量通过
                if (!cacheDao.UpdateCacheStatus(hashCode, status, opId))
                {
                    // A failed update appends a message naming the hash code and status, and
                    // processing continues. The request is still reported as a success.
                    resultText.AppendFormat("批量审核过程发生错误，{0}：审核失败！审核状态：{1}.", hashCode, status);
                }
            }
            resultText.AppendLine();
            // The total is the number of distinct hash codes attempted, including any that failed.
            resultText.AppendFormat("批量" + GetStatusText(status) + "完成，共" + list.Count() + "个内容！");
            return new JsonPageResult(true, resultText.ToString());
        }
    }

    /// <summary>
    /// Updates one hash code to the status from the request. The integer is cast directly to
    /// AuditingStatus.
    /// </summary>
    private JsonPageResult SaveAudit(PageContext<SysUser> context)
    {
        AuditingStatus status = (AuditingStatus)context.GetInt("status");
        //当前短信记录的flag
        string hashCode = context.GetString("hashCode");
        using (GwAuditCacheDao cacheDao = new GwAuditCacheDao())
        {
            //修改缓存表
            if (!cacheDao.UpdateCacheStatus(hashCode, status))
            {
                // Unlike the batch actions, a single failed update throws, so no success result is
                // returned.
                throw new Exception("审核过程发生错误！" + hashCode);
            }
            return new JsonPageResult(true, "短信审核完成！");
        }
    }

    /// <summary>
    /// Runs the same loop as ApproveAll, but the status comes from the request and no channel is
    /// passed to UpdateCacheStatus.
    /// </summary>
    private JsonPageResult AuditAll(PageContext<SysUser> context)
    {
        AuditingStatus status = (AuditingStatus)context.GetInt("status");
        using (GwAuditCacheDao cacheDao = new GwAuditCacheDao())
        {
            //当前短信记录的flag
            string[] hashCodes =
                Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(context.GetString("hashCodes"));
            var list = hashCodes.Distinct();

            StringBuilder resultText = new StringBuilder();
            foreach (string hashCode in list)
            {
                //修改缓存表
                if (!cacheDao.UpdateCacheStatus(hashCode, status))
                {
                    resultText.AppendFormat("批量审核过程发生错误，{0}：审核失败！审核状态：{1}.", hashCode, status);
                }
            }
            resultText.AppendLine();
            resultText.AppendFormat("批量" + GetStatusText(status) + "完成，共" + list.Count() + "个内容！");
            return new JsonPageResult(true, resultText.ToString());
        }
    }
    /// <summary>
    /// Returns display text for Approved, Rejected and Review. Any other status falls back to its
    /// enum name, or to its number if the value has no name.
    /// </summary>
    private string GetStatusText(AuditingStatus status)
    {
        if (status == AuditingStatus.Approved)
        {
            return "通过";
        }
        if (status == AuditingStatus.Rejected)
        {
            return "拒绝";
        }
        if (status == AuditingStatus.Review)
        {
            return "待审核";
        }
        return status.ToString();
    }
}
