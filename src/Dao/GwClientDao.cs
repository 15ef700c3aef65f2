using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwClientDao : DaoBase
    {
        /// <summary>
        /// 客户列表，空条件不过滤
        /// </summary>
        public List<GwClient> LoadInfoList(string clientId, string company, string clientName, string telephone)
        {
            return QueryList<GwClient>("select * from gw_client where (@ClientID='' or clientid=@ClientID) and (@Company='' or company like '%' || @Company || '%') and (@ClientName='' or clientname like '%' || @ClientName || '%') and (@Telephone='' or telephone=@Telephone) order by id",
                new { ClientID = clientId ?? "", Company = company ?? "", ClientName = clientName ?? "", Telephone = telephone ?? "" });
        }
    }
}
