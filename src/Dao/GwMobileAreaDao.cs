/*
 * Reads phone number segments from gw_mobile_area: a filtered, paged list with its total, and one
 * row per province.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwMobileAreaDao : DaoBase
    {
        /// <summary>
        /// Segment is a prefix match, while city, province and card type must match exactly; an
        /// empty value disables each condition.
        /// </summary>
        private const string Where = " where (@Segment='' or mobilesegment like @Segment || '%') and (@City='' or city=@City) and (@Province='' or province=@Province) and (@CardType='' or cardtype=@CardType)";

        /// <summary>
        /// 号段分页列表，空条件不过滤
        /// </summary>
        public List<GwMobileArea> MobilAreaPageList(string segment, string city, string province, string cardType, out int total, int pageSize, int pageIndex)
        {
            var parameters = new { Segment = segment ?? "", City = city ?? "", Province = province ?? "", CardType = cardType ?? "", PageSize = pageSize, Skip = (pageIndex - 1) * pageSize };
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_mobile_area" + Where, parameters));
            return QueryList<GwMobileArea>("select * from gw_mobile_area" + Where + " order by id limit @PageSize offset @Skip", parameters);
        }

        /// <summary>
        /// 省份列表(每省一项)
        /// </summary>
        public List<GwMobileArea> GetMobilAreaList()
        {
            // Grouping leaves only id and province set: each province appears once with its lowest
            // id, and provinces come in the order of that id.
            return QueryList<GwMobileArea>("select min(id) as id, province from gw_mobile_area group by province order by min(id)", null);
        }
    }
}
