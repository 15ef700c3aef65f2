/*
 * Pages messages awaiting audit in gw_audit_cache, grouped by content hash, and changes the status
 * of every message sharing a hash. LoadCache and LoadDetail filter on a submit-time window, while
 * the update methods act on a hash across all times.
 */
using System;
using System.Data;

namespace Dao
{
    public class GwAuditCacheDao : DaoBase
    {
        /// <summary>
        /// Shared by the count and the page query; an empty Content or SpIds disables that
        /// condition, and spIds "a,b" is split by string_to_array and matched with any.
        /// </summary>
        private const string CacheWhere = " from gw_audit_cache where submit_time between @Start and @End and status=@Status"
            + " and (@Content='' or msg_content like '%' || @Content || '%') and (@SpIds='' or sp_id = any(string_to_array(@SpIds, ',')))";

        /// <summary>
        /// 待审核短信，一个内容哈希一行(CNT = 条数)；spIds为逗号分隔的账号，空为全部
        /// </summary>
        public DataTable LoadCache(DateTime start, DateTime end, int status, string content, string spIds, ref int total, int pageSize, int pageIndex)
        {
            // Skip makes pageIndex 1-based: page 3 with size 20 skips 40 groups.
            var parameters = new { Start = start, End = end, Status = status, Content = content ?? "", SpIds = spIds ?? "", Size = pageSize, Skip = (pageIndex - 1) * pageSize };
            // Counts distinct hashes, so total equals the number of grouped rows the page query
            // can return.
            total = Convert.ToInt32(ExecuteScalar("select count(distinct hash_code)" + CacheWhere, parameters));
            // sp_id and op_name come back as comma-joined distinct values; hash_code breaks ties
            // in the latest-submit ordering so paging order is deterministic.
            return ExecuteTable("select hash_code as HASH_CODE, string_agg(distinct sp_id, ',') as SP_ID, string_agg(distinct op_name, ',') as OP_NAME,"
                + " min(msg_content) as MSG_CONTENT, min(keyword) as KEYWORD, count(*) as CNT" + CacheWhere
                + " group by hash_code order by max(submit_time) desc, hash_code limit @Size offset @Skip", parameters);
        }

        /// <summary>
        /// 某一内容哈希下的短信
        /// </summary>
        public DataTable LoadDetail(DateTime start, DateTime end, string hashCode)
        {
            return ExecuteTable("select id, sp_id, op_name, mobile, msg_content, keyword, status, submit_time from gw_audit_cache"
                + " where hash_code=@HashCode and submit_time between @Start and @End order by submit_time, id", new { HashCode = hashCode, Start = start, End = end });
        }

        public bool UpdateCacheStatus(string hashCode, Model.AuditingStatus status)
        {
            return ExecuteNonQuery("update gw_audit_cache set status=@Status where hash_code=@HashCode", new { Status = (int)status, HashCode = hashCode }) > 0;
        }

        /// <summary>
        /// 改状态并改由该通道发送
        /// </summary>
        public bool UpdateCacheStatus(string hashCode, Model.AuditingStatus status, int opId)
        {
            // If opId has no row in gw_op, coalesce keeps the current op_name while op_id still
            // changes; the result is true when any row matched the hash.
            return ExecuteNonQuery("update gw_audit_cache set status=@Status, op_id=@OpID, op_name=coalesce((select opname from gw_op where opid=@OpID), op_name) where hash_code=@HashCode",
                new { Status = (int)status, OpID = opId, HashCode = hashCode }) > 0;
        }
    }
}
