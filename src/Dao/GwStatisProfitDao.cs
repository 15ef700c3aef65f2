/*
 * Sums the apfee and opfee columns of gw_statis_profit into one row per period, optionally split
 * by channel and by SP account, sorted by period, channel and account.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwStatisProfitDao : DaoBase
    {
        /// <summary>
        /// [begin, end)内的费用按时间段(statisType: day、month)汇总，按选项再分通道、账号；spId、opId为空不过滤
        /// </summary>
        public List<GwStatisProfit> Query(DateTime begin, DateTime end, string spId, string opId, string statisType, StatisOption options)
        {
            // A statisType of month labels periods YYYY-MM, and any other value gives YYYY-MM-DD.
            // When a split is off, its column becomes 0 or '' so the rows fold into one group;
            // without 通道, for example, all channels of a day sum into one row.
            string sql = "select to_char(statistime, case @Type when 'month' then 'YYYY-MM' else 'YYYY-MM-DD' end) as title,"
                + " case when @ByOp then opid else 0 end as opid, case when @BySp then spid else '' end as spid,"
                + " sum(apfee0) as apfee0, sum(apfee1) as apfee1, sum(apfee2) as apfee2, sum(apfee3) as apfee3, sum(apfee4) as apfee4, sum(apfee5) as apfee5,"
                + " sum(opfee0) as opfee0, sum(opfee1) as opfee1, sum(opfee2) as opfee2, sum(opfee3) as opfee3, sum(opfee4) as opfee4, sum(opfee5) as opfee5"
                + " from gw_statis_profit where statistime >= @Begin and statistime < @End and (@SpID='' or spid=@SpID) and (@OpID='' or opid::text=@OpID)"
                + " group by 1, 2, 3 order by 1, 2, 3";
            // Each flag is tested with a bitwise and, so options can combine 通道 and 账号 to split by
            // both.
            return QueryList<GwStatisProfit>(sql, new
            {
                Type = statisType ?? "",
                ByOp = (options & StatisOption.通道) == StatisOption.通道,
                BySp = (options & StatisOption.账号) == StatisOption.账号,
                Begin = begin,
                End = end,
                SpID = spId ?? "",
                OpID = opId ?? ""
            });
        }
    }
}
