/*
 * Lists every access point from gw_ap, ordered by apid, as GwAp entities.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwApDao : DaoBase
    {
        public List<GwAp> LoadInfoList()
        {
            return QueryList<GwAp>("select * from gw_ap order by apid", null);
        }
    }
}
