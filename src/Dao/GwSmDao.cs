/*
 * Pages the downlink messages in gw_sm for one day and time range with optional filters, and
 * returns the filtered total.
 */
using System;
using System.Collections.Generic;

namespace Dao
{
    public class GwSmDao : DaoBase
    {
        /// <summary>
        /// 下行短信分页列表：date当天beginTime至endTime(HH:mm:ss)内提交的记录，空条件不过滤；
        /// tStatus：-1 全部，0 发送成功，1 失败(AP/OP提交失败或状态报告失败)，2 未知；mode为"ReSend"时只列补发记录
        /// </summary>
        public List<Model.GwSm> LoadInfoList(string apMId, string opName, string clientId, string spId, string destnationId, string date, string beginTime, string endTime,
            string content, string opStat, int tStatus, ref int total, int pageSize, int pageIndex, string mode)
        {
            // The window joins date with both times, so "00:00:00" to "23:59:59" covers the whole
            // day, and between includes both ends. The case expression derives tStatus: both
            // results 0 with stat DELIVRD gives 0, both 0 with an empty stat gives 2, and anything
            // else gives 1, so stat UNDELIV gives 1.
            string where = " where submittime between @Date::date + @BeginTime::time and @Date::date + @EndTime::time"
                + " and (@APMID='' or apmid=@APMID) and (@OpName='' or opname=@OpName) and (@ClientID='' or clientid=@ClientID) and (@SpID='' or spid=@SpID)"
                + " and (@AccessCode='' or accesscode like @AccessCode || '%') and (@Content='' or msgcontent like '%' || @Content || '%') and (@Stat='' or stat=@Stat)"
                + " and (@TStatus=-1 or @TStatus=case when apresult=0 and opresult=0 and stat='DELIVRD' then 0 when apresult=0 and opresult=0 and stat='' then 2 else 1 end)";
            if (mode == "ReSend")
            {
                where += " and resendstatus=1 and resendflag=0";
            }
            var parameters = new
            {
                Date = date, BeginTime = beginTime, EndTime = endTime, APMID = apMId ?? "", OpName = opName ?? "", ClientID = clientId ?? "", SpID = spId ?? "",
                AccessCode = destnationId ?? "", Content = content ?? "", Stat = opStat ?? "", TStatus = tStatus, PageSize = pageSize, Skip = (pageIndex - 1) * pageSize
            };
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_sm" + where, parameters));
            // Newest first; id breaks ties between equal submit times so pages do not overlap.
            return QueryList<Model.GwSm>("select * from gw_sm" + where + " order by submittime desc, id desc limit @PageSize offset @Skip", parameters);
        }
    }
}
