/*
 * Lists every channel group from gw_op_group, ordered by groupid.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwOpGroupDao : DaoBase
    {
        public List<GwOpGroup> GetGroupList()
        {
            return QueryList<GwOpGroup>("select * from gw_op_group order by groupid", null);
        }
    }
}
