/*
 * Serves two paged SMS record tables as HTML fragments: all messages, and resent messages only.
 * Both methods read the same filters, fill in defaults for date and time window, and query
 * GwSmDao.LoadInfoList, passing null or "ReSend" as the last argument. Each message becomes two
 * table rows. The status label comes from GetSendInfo, which checks the AP result, then the OP
 * result, then the delivery stat, and the interface name comes from GetInterface. The result
 * carries the markup and the DAO's total count for paging.
 */
using System;
using System.Web;
using Dao;
using Model;
using System.Collections.Generic;

public class GwSmHandler : PageHandler<SysUser>
{
    private GwSmDao dao = new GwSmDao();

    /// <summary>
    /// Unlisted or missing actions fall out of the switch to the exception.
    /// </summary>
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string actionName = context.GetString("action");
        switch (actionName)
        {
            case "loadGwSmPageList":
                return LoadGwSmPageList(context);
            case "loadGwSmResendPageList":
                return LoadGwSmResendPageList(context);
        }
        throw new Exception("Invalid Action=" + actionName);
    }

    private JsonPageResult LoadGwSmPageList(PageContext<SysUser> context)
    {

        string apMId = context.GetString("SelectedApMID");
        string date = context.GetString("SelectedDate");
        // With no date chosen, the query uses today's date as "yyyy-MM-dd".
        if (string.IsNullOrEmpty(date))
        {
            date = DateTime.Today.ToString("yyyy-MM-dd");
        }
        string content = context.GetString("SelectedContent");
        string opStat = context.GetString("SelectedOpStat");
        string opName = context.GetString("SelectedOpName");
        string destnationID = context.GetString("SelectedDestnationID");  //短号码
        string spID = context.GetString("SelectedSpID");              //下游通道号
        string clientID = context.GetString("SelectedClientID");      //用户ID
        string beginTime = context.GetString("BeginTime");           //查询起始时间字符串
        // The default window starts one hour back, but never crosses midnight: at 14:20:05 it is
        // "13:20:05", while at 00:30 one hour ago is yesterday, so it becomes "00:00:00".
        if (string.IsNullOrEmpty(beginTime))
        {
            if (DateTime.Now.AddHours(-1).Day != DateTime.Now.Day)
            {
                beginTime = "00:00:00";
            }
            else
            {
                beginTime = DateTime.Now.AddHours(-1).ToString("HH:mm:ss");
            }
        }
        string endTime = context.GetString("EndTime");               //查询结束时间字符串
        if (string.IsNullOrEmpty(endTime))
        {
            // Midnight minus one second always formats as "23:59:59", so the default window runs
            // to the end of the day.
            endTime = DateTime.Now.Date.AddSeconds(-1).ToString("HH:mm:ss");
        }
        // TStatus -1 is passed when no send-status filter is given.
        int tStatus = context.GetInt("TStatus", -1);                 //根据发送状态搜索
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);

        // The trailing null selects the unrestricted list; totalCount is filled by the DAO through
        // ref.
        List<Model.GwSm> list = dao.LoadInfoList(apMId, opName, clientID, spID, destnationID, date, beginTime, endTime, content, opStat, tStatus, ref totalCount, pageSize, pageIndex, null);

        string str = "";
        if (list != null && list.Count > 0)
        {
            foreach (var item in list)
            {
                string css = string.Empty;
                string errMsg = string.Empty;
                string InterfaceName = string.Empty;
                // css and errMsg are set together on every path through GetSendInfo.
                GetSendInfo(item.APResult, item.OPResult, item.Stat, out css, out errMsg);

                GetInterface(item.ApID.ToString(), out InterfaceName);

                str += "<tr>";
                str += "<td>" + item.APMID + "</td>";
                str += "<td>" + item.ClientID + "-" + item.SPID + "</td>";
                str += "<td>" + InterfaceName + " - " + item.OpName + "</td>";
                // Access code and extension number go in separate spans, the extension highlighted
                // in red.
                str += "<td><span>" + Common.StringHelper.TrimEnd(item.AccessCode, item.ExtNo) + "</span><span class=\"text-danger\">" + item.ExtNo + "</span></td>";
                str += "<td>" + item.Mobile + "</td>";
                // Segment details are joined by slashes in the order
                // PkNumber/PkTotal/Tpudhi/MsgFormat/MsgLength.
                str += "<td>" + item.PkNumber + "/" + item.PkTotal + "/" + item.Tpudhi + "/" + item.MsgFormat + "/" + item.MsgLength + "</td>";

                // ResendStatus 1 with flag 1 marks a failed message that was resent; status 1 with
                // flag 0 marks the resend record itself; any other pair shows as normal.
                string ResendFlagName = "<span class='text-muted'>正常</span>";
                if (item.ResendStatus == 1 && item.ResendFlag == 1)
                {
                    ResendFlagName = "<span class='text-danger'>失败短信已补发</span>";
                }
                if (item.ResendStatus == 1 && item.ResendFlag == 0)
                {
                    ResendFlagName = "<span class='text-success'>补发记录</span>";
                }
                str += "<td>" + ResendFlagName + "</td>";//是否补发
                // An unset delivery time (DateTime.MinValue) shows "无法计算"; otherwise the delay is
                // delivery minus submit time, rounded to 3 decimals, e.g. 10:00:00.000 to
                // 10:00:02.3456 gives 2.346.
                if (item.OpDeliverTime == DateTime.MinValue)
                {
                    str += "<td>无法计算</td>";
                }
                else
                {
                    if (item.OpDeliverTime > DateTime.MinValue)
                    {
                        str += "<td>" + Math.Round((item.OpDeliverTime - item.SubmitTime).TotalSeconds, 3) + "</td>";//步骤七(SP请求时间)
                    }
                    else
                    {
                        str += "<td></td>";
                    }
                }
                str += "<td>" + item.APFeeCount + "/" + item.OPFeeCount + "</td>";
                str += "<td>" + item.APResult + "/" + item.OPResult + "</td>";

                // DateTime.MinValue stands for "not set" and renders as an empty cell.
                str += "<td class=\"text-right\">" + (item.SubmitTime == DateTime.MinValue ? string.Empty : item.SubmitTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";
                str += "<td  class=\"text-right\">" + (item.OpSubmitTime == DateTime.MinValue ? string.Empty : item.OpSubmitTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";
                str += "</tr>";

                // The second row per message holds the OP message ID, the status label, the
                // HTML-encoded content across nine columns and the delivery time.
                str += "<tr>";
                str += "<td>" + item.OPMID + "</td>";
                str += "<td><span class=\"label " + css + "\">" + errMsg + "</span></td>";
                str += "<td colspan=\"9\" class=\"text-right\">" + HttpUtility.HtmlEncode(item.MsgContent) + "</td>";

                str += "<td class=\"text-right text-info\">" + (item.OpDeliverTime == DateTime.MinValue ? string.Empty : item.OpDeliverTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";

                str += "</tr>";
            }
        }
        else
        {
            // The empty placeholder spans 22 columns so it covers the whole table.
            str += "<tr><td colspan=\"22\" style=\"padding-left:5px;\">暂无信息</td></tr>";
        }
        return new JsonPageResult(true, new { TableList = str, TotalCount = totalCount });
    }

    private JsonPageResult LoadGwSmResendPageList(PageContext<SysUser> context)
    {

        string apMId = context.GetString("SelectedApMID");
        string date = context.GetString("SelectedDate");
        if (string.IsNullOrEmpty(date))
        {
            date = DateTime.Today.ToString("yyyy-MM-dd");
        }
        string content = context.GetString("SelectedContent");
        string opStat = context.GetString("SelectedOpStat");
        string opName = context.GetString("SelectedOpName");
        string destnationID = context.GetString("SelectedDestnationID");  //短号码
        string spID = context.GetString("SelectedSpID");              //下游通道号
        string clientID = context.GetString("SelectedClientID");      //用户ID
        string beginTime = context.GetString("BeginTime");           //查询起始时间字符串
        if (string.IsNullOrEmpty(beginTime))
        {
            if (DateTime.Now.AddHours(-1).Day != DateTime.Now.Day)
            {
                beginTime = "00:00:00";
            }
            else
            {
                beginTime = DateTime.Now.AddHours(-1).ToString("HH:mm:ss");
            }
        }
        string endTime = context.GetString("EndTime");               //查询结束时间字符串
        if (string.IsNullOrEmpty(endTime))
        {
            endTime = DateTime.Now.Date.AddSeconds(-1).ToString("HH:mm:ss");
        }
        int tStatus = context.GetInt("TStatus", -1);                 //根据发送状态搜索
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);

        // "ReSend" asks the DAO for the resend subset; TotalCount below is returned as the DAO
        // reports it.
        List<Model.GwSm> list = dao.LoadInfoList(apMId, opName, clientID, spID, destnationID, date, beginTime, endTime, content, opStat, tStatus, ref totalCount, pageSize, pageIndex, "ReSend");

        string str = "";
        if (list != null && list.Count > 0)
        {
            foreach (var item in list)
            {
                // Only resend records (status 1, flag 0) are rendered, so the resend label below
                // always comes out as "补发记录".
                if (item.ResendStatus == 1 && item.ResendFlag == 0)
                {
                    string css = string.Empty;
                    string errMsg = string.Empty;
                    string InterfaceName = string.Empty;
                    GetSendInfo(item.APResult, item.OPResult, item.Stat, out css, out errMsg);
                    GetInterface(item.ApID.ToString(), out InterfaceName);
                    str += "<tr>";
                    str += "<td>" + item.APMID + "</td>";
                    str += "<td>" + item.ClientID + "-" + item.SPID + "</td>";
                    str += "<td>" + InterfaceName + " - " + item.OpName + "</td>";
                    str += "<td><span>" + Common.StringHelper.TrimEnd(item.AccessCode, item.ExtNo) + "</span><span class=\"text-danger\">" + item.ExtNo + "</span></td>";
                    str += "<td>" + item.Mobile + "</td>";
                    str += "<td>" + item.PkNumber + "/" + item.PkTotal + "/" + item.Tpudhi + "/" + item.MsgFormat + "/" + item.MsgLength + "</td>";

                    string ResendFlagName = "<span class='text-muted'>正常</span>";
                    if (item.ResendStatus == 1 && item.ResendFlag == 1)
                    {
                        ResendFlagName = "<span class='text-danger'>失败短信已补发</span>";
                    }
                    if (item.ResendStatus == 1 && item.ResendFlag == 0)
                    {
                        ResendFlagName = "<span class='text-success'>补发记录</span>";
                    }
                    str += "<td>" + ResendFlagName + "</td>";//是否补发
                    // Here an unset delivery time leaves the delay cell empty instead of showing
                    // "无法计算".
                    str += "<td>" + (item.OpDeliverTime == DateTime.MinValue ? string.Empty : Math.Round((item.OpDeliverTime - item.SubmitTime).TotalSeconds, 3).ToString()) + "</td>";//步骤七{SP请求时间}
                    str += "<td>" + item.APFeeCount + "/" + item.OPFeeCount + "</td>";
                    str += "<td>" + item.APResult + "/" + item.OPResult + "</td>";
                    str += "<td class=\"text-right\">" + (item.SubmitTime == DateTime.MinValue ? string.Empty : item.SubmitTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";
                    str += "<td  class=\"text-right\">" + (item.OpSubmitTime == DateTime.MinValue ? string.Empty : item.OpSubmitTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";
                    str += "</tr>";
                    str += "<tr>";
                    str += "<td>" + item.OPMID + "</td>";
                    str += "<td><span class=\"label " + css + "\">" + errMsg + "</span></td>";
                    str += "<td colspan=\"9\" class=\"text-right\">" + HttpUtility.HtmlEncode(item.MsgContent) + "</td>";
                    str += "<td class=\"text-right text-info\">" + (item.OpDeliverTime == DateTime.MinValue ? string.Empty : item.OpDeliverTime.ToString("yy-MM-dd HH:mm:ss")) + "</td>";
                    str += "</tr>";
                }
            }
        }
        else
        {
            str += "<tr><td colspan=\"22\" style=\"padding-left:5px;\">暂无信息</td></tr>";
        }
        return new JsonPageResult(true, new { TableList = str, TotalCount = totalCount });
    }

    /// <summary>
    /// Maps the AP ID text to an interface label; two of the three known codes give "HTTP" and
    /// anything else gives "未知".
    /// </summary>
    private void GetInterface(string apid, out string InterfaceName)
    {
        switch (apid)
        {
            case "230000":
                InterfaceName = "HTTP";
                break;
            case "230001":
                InterfaceName = "CMPP";
                break;
            case "230002":
                InterfaceName = "HTTP";
                break;
            default:
                InterfaceName = "未知";
                break;
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first match wins: apStatus 5 gives "AP提交失败(5)" even if
    /// OP also failed; both results 0 with stat "DELIVRD" gives "发送成功(DELIVRD)".
    /// </summary>
    private void GetSendInfo(long apStatus, long opStatus, string stat, out string css, out string errMsg)
    {
        if (apStatus != 0)
        {
            css = "label-danger";
            errMsg = string.Format("AP提交失败({0})", apStatus);
            return;
        }
        if (opStatus != 0)
        {
            css = "label-danger";
            errMsg = string.Format("OP提交失败({0})", opStatus);
            return;
        }
        // Only an empty stat counts as unknown; a null stat falls through to the warning branch
        // and shows "发送失败()".
        if (opStatus == 0 && apStatus == 0 && stat == "")
        {
            css = "label";
            errMsg = string.Format("未知");
            return;
        }

        if (stat != "DELIVRD")
        {
            css = "label-warning";
            errMsg = string.Format("发送失败({0})", stat);
            return;
        }

        css = "label-primary";
        errMsg = string.Format("发送成功({0})", stat);
    }
    /// <summary>
    /// Reports the handler as not reusable, so the per-instance dao field is not shared between
    /// requests.
    /// </summary>
    public bool IsReusable
    {
        get
        {
            return false;
        }
    }
}
