/*
 * Reads diversion policies and their items from gw_diverter and gw_diverter_item, and deletes
 * policies by ID.
 */
using System.Collections.Generic;

namespace Dao
{
    public class GwDiverterDao : DaoBase
    {
        public List<GwDiverter> LoadList()
        {
            return QueryList<GwDiverter>("select * from gw_diverter order by diverterid", null);
        }

        public GwDiverter GetEntity(string diverterId)
        {
            // int.Parse throws on a non-numeric or null ID before any query runs; when nothing
            // matches, the result is null.
            return QueryFirst<GwDiverter>("select * from gw_diverter where diverterid=@DiverterID", new { DiverterID = int.Parse(diverterId) });
        }

        public List<GwDiverterItem> LoadItemList(string diverterId)
        {
            return QueryList<GwDiverterItem>("select * from gw_diverter_item where diverterid=@DiverterID order by itemid", new { DiverterID = int.Parse(diverterId) });
        }

        /// <summary>
        /// 删除策略及其导流项
        /// </summary>
        public bool Delete(int diverterId)
        {
            // Returns true when a gw_diverter row with that ID was deleted.
            return ExecuteNonQuery("delete from gw_diverter where diverterid=@DiverterID", new { DiverterID = diverterId }) > 0;
        }
    }
}
