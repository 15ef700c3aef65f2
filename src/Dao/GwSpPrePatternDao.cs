/*
 * Looks up one gw_sp_pre_pattern row by patternid; int.Parse throws on a non-numeric ID, and when
 * nothing matches, the result is null.
 */
using Model;

namespace Dao
{
    public class GwSpPrePatternDao : DaoBase
    {
        public GwSpPrePattern Get(string patternId)
        {
            return QueryFirst<GwSpPrePattern>("select * from gw_sp_pre_pattern where patternid=@PatternID", new { PatternID = int.Parse(patternId) });
        }
    }
}
