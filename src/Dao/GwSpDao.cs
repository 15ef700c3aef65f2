/*
 * Reads SP accounts from gw_sp: a filtered list, an HTML option list, lookup by spid, the accounts
 * of one client, and a per-client count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Model;

namespace Dao
{
    public class GwSpDao : DaoBase
    {
        /// <summary>
        /// SP账号列表，空条件不过滤
        /// </summary>
        public List<GwSp> LoadInfoList(string clientId, string spId, string accessCode)
        {
            // Client and SP IDs match exactly and the access code matches as a prefix; LoadSpList
            // and GenerateSP reuse this query with blanks to list by client or list all.
            return QueryList<GwSp>("select * from gw_sp where (@ClientID='' or clientid=@ClientID) and (@SpID='' or spid=@SpID) and (@AccessCode='' or accesscode like @AccessCode || '%') order by spid",
                new { ClientID = clientId ?? "", SpID = spId ?? "", AccessCode = accessCode ?? "" });
        }

        /// <summary>
        /// SP账号下拉列表
        /// </summary>
        public string GenerateSP()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GwSp sp in LoadInfoList("", "", ""))
            {
                // The option value is the attribute-encoded spid; the text is the HTML-encoded
                // client ID, a hyphen and the same encoded spid.
                sb.AppendFormat("<option value=\"{0}\">{1}-{0}</option>", HttpUtility.HtmlAttributeEncode(sp.SpID), HttpUtility.HtmlEncode(sp.ClientID));
            }
            return sb.ToString();
        }

        public GwSp Get(string spId)
        {
            // Null when the spid is unknown.
            return QueryFirst<GwSp>("select * from gw_sp where spid=@SpID", new { SpID = spId });
        }

        public List<GwSp> LoadSpList(string clientId)
        {
            return LoadInfoList(clientId, "", "");
        }

        /// <summary>
        /// 客户的SP账号数
        /// </summary>
        public int ClientCount(string clientId)
        {
            return Convert.ToInt32(ExecuteScalar("select count(*) from gw_sp where clientid=@ClientID", new { ClientID = clientId }));
        }
    }
}
