/*
 * Maintains uplink routes in gw_mo_route: paged listing, adding, editing and deleting single
 * routes, and a rebuild that regenerates system routes from SP accounts. Manual routes carry
 * ismanual 1 and survive the rebuild; generated ones carry 0.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwMoRouteDao : DaoBase
    {
        /// <summary>
        /// AccessCode matches as a prefix, so 106 finds both 10690 and 1068.
        /// </summary>
        private const string Where = " where (@OpID=0 or opid=@OpID) and (@SpID='' or spid=@SpID) and (@AccessCode='' or accesscode like @AccessCode || '%')";

        /// <summary>
        /// 上行路由分页列表，opId为0、空字符串不过滤
        /// </summary>
        public List<GwMoRoute> LoadInfoList(int opId, string spId, string accessCode, out int total, int pageIndex, int pageSize)
        {
            var parameters = new { OpID = opId, SpID = spId ?? "", AccessCode = accessCode ?? "", PageSize = pageSize, Skip = (pageIndex - 1) * pageSize };
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_mo_route" + Where, parameters));
            // Ordering by routeid gives a fixed order for paging; page 2 with size 15 starts at
            // offset 15.
            return QueryList<GwMoRoute>("select * from gw_mo_route" + Where + " order by routeid limit @PageSize offset @Skip", parameters);
        }

        /// <summary>
        /// 手工添加路由
        /// </summary>
        public void Add(GwMoRoute info)
        {
            ExecuteNonQuery("insert into gw_mo_route (opid, accesscode, priority, spid, ismanual) values (@OpID, @AccessCode, @Priority, @SpID, 1)",
                new { info.OpID, info.AccessCode, info.Priority, info.SpID });
        }

        public void Update(GwMoRoute info)
        {
            // Every column but ismanual is overwritten, so an edited route keeps its manual or
            // generated flag.
            ExecuteNonQuery("update gw_mo_route set opid=@OpID, accesscode=@AccessCode, priority=@Priority, spid=@SpID where routeid=@RouteID",
                new { info.OpID, info.AccessCode, info.Priority, info.SpID, info.RouteID });
        }

        public void Delete(int routeId)
        {
            ExecuteNonQuery("delete from gw_mo_route where routeid=@RouteID", new { RouteID = routeId });
        }

        public GwMoRoute GetGwMoRoute(int routeId)
        {
            // Null when no route has that ID.
            return QueryFirst<GwMoRoute>("select * from gw_mo_route where routeid=@RouteID", new { RouteID = routeId });
        }

        /// <summary>
        /// 同步上行路由：按SP账号的接入号和三网通道重建系统生成的路由，手工路由不变
        /// </summary>
        public void LoadRefresh()
        {
            // The CTE removes generated routes, and the insert adds one row per distinct channel,
            // access code and SP taken from the cmopid, unopid and ctopid columns, skipping IDs of
            // 0 or less and empty access codes. Example: cmopid 3, unopid 3 and ctopid 0 yield a
            // single route with opid 3.
            ExecuteNonQuery("with d as (delete from gw_mo_route where ismanual=0) insert into gw_mo_route (opid, accesscode, priority, spid, ismanual) "
                + "select distinct o.opid, s.accesscode, 0, s.spid, 0 from gw_sp s cross join lateral (values (s.cmopid), (s.unopid), (s.ctopid)) o(opid) "
                + "where o.opid > 0 and s.accesscode <> '' order by s.spid, o.opid", null);
        }
    }
}
