/*
 * Maintains the report-code mapping in gw_rpt_code, keyed by oldcode, from an old code to a new
 * code with a remark.
 */
using System.Collections.Generic;

namespace Dao
{
    public class GwRptCodeDao : DaoBase
    {
        public List<RptCode> LoadList()
        {
            return QueryList<RptCode>("select * from gw_rpt_code order by oldcode", null);
        }

        public RptCode GetRptCode(string oldCode)
        {
            return QueryFirst<RptCode>("select * from gw_rpt_code where oldcode=@OldCode", new { OldCode = oldCode });
        }

        /// <summary>
        /// 旧代码已存在时不添加
        /// </summary>
        public bool AddCode(RptCode code)
        {
            // on conflict requires a unique constraint on oldcode; when the code already exists,
            // no row is inserted and the method returns false. A null Remark is stored as "".
            return ExecuteNonQuery("insert into gw_rpt_code (oldcode, newcode, remark) values (@OldCode, @NewCode, @Remark) on conflict (oldcode) do nothing", new { OldCode = code.OldCode, NewCode = code.NewCode, Remark = code.Remark ?? "" }) > 0;
        }

        public bool UpdateCode(RptCode code)
        {
            // False when no row has this oldcode; a null NewCode or Remark becomes "".
            return ExecuteNonQuery("update gw_rpt_code set newcode=@NewCode, remark=@Remark where oldcode=@OldCode", new { OldCode = code.OldCode, NewCode = code.NewCode ?? "", Remark = code.Remark ?? "" }) > 0;
        }

        public bool DeleteCode(string oldCode)
        {
            return ExecuteNonQuery("delete from gw_rpt_code where oldcode=@OldCode", new { OldCode = oldCode }) > 0;
        }
    }
}
