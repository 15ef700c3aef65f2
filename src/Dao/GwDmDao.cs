/*
 * Pages the uplink messages in gw_dm with optional filters and returns the filtered total through
 * total.
 */
using System;
using System.Collections.Generic;

namespace Dao
{
    public class GwDmDao : DaoBase
    {
        /// <summary>
        /// apid and opid are cast to text so the string filters can match them; AccessCode is a
        /// prefix match, and Date compares only the delivery day.
        /// </summary>
        private const string Where = " where (@ApID='' or apid::text=@ApID) and (@OpID='' or opid::text=@OpID) and (@SpID='' or spid=@SpID)"
            + " and (@AccessCode='' or accesscode like @AccessCode || '%') and (@Date='' or delivertime::date=@Date::date)";

        /// <summary>
        /// 上行短信分页列表，空条件不过滤，date为某一天(yyyy-MM-dd)
        /// </summary>
        public List<Model.GwDm> LoadInfoList(string apId, string opId, string spId, string destnationId, string date, ref int total, int pageSize, int pageIndex)
        {
            // Null filters become "", which turns each condition off; page 2 with size 10 skips 10
            // rows.
            var parameters = new { ApID = apId ?? "", OpID = opId ?? "", SpID = spId ?? "", AccessCode = destnationId ?? "", Date = date ?? "", PageSize = pageSize, Skip = (pageIndex - 1) * pageSize };
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_dm" + Where, parameters));
            return QueryList<Model.GwDm>("select * from gw_dm" + Where + " order by delivertime desc, id desc limit @PageSize offset @Skip", parameters);
        }
    }
}
