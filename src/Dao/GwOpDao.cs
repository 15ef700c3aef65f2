/*
 * Lists channels from gw_op and renders them as HTML option elements.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Model;

namespace Dao
{
    public class GwOpDao : DaoBase
    {
        public List<GwOp> LoadInfoList()
        {
            return QueryList<GwOp>("select * from gw_op order by opid", null);
        }

        /// <summary>
        /// 通道下拉列表
        /// </summary>
        public string GenerateOPID()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GwOp op in LoadInfoList())
            {
                // Each option uses the ID as its value and "ID-name" as its text; only the name is
                // HTML-encoded.
                sb.AppendFormat("<option value=\"{0}\">{0}-{1}</option>", op.OpID, HttpUtility.HtmlEncode(op.OpName));
            }
            return sb.ToString();
        }
    }
}
