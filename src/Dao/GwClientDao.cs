/*
 * Stores and reads client accounts in the gw_client table through the DaoBase query helpers, using
 * named parameters filled from anonymous objects. The two list queries share one WHERE fragment in
 * which each filter switches itself off when its parameter is empty. The paged list runs a count
 * query and then a page query with the same WHERE text and parameters, so the total and the rows
 * agree. Lookup, existence check and delete all key on clientid. The white and black lists are
 * single text columns read and written whole.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwClientDao : DaoBase
    {
        private const string Filter = " where (@ClientID='' or clientid=@ClientID) and (@Company='' or company like '%' || @Company || '%') and (@ClientName='' or clientname like '%' || @ClientName || '%') and (@Telephone='' or telephone=@Telephone)";

        /// <summary>
        /// 客户列表，空条件不过滤
        /// </summary>
        public List<GwClient> LoadInfoList(string clientId, string company, string clientName, string telephone)
        {
            // A null argument becomes "" here, so null and empty both mean no filter on that
            // field.
            return QueryList<GwClient>("select * from gw_client" + Filter + " order by id",
                new { ClientID = clientId ?? "", Company = company ?? "", ClientName = clientName ?? "", Telephone = telephone ?? "" });
        }

        /// <summary>
        /// 客户分页列表，null或空条件不过滤
        /// </summary>
        public List<GwClient> LoadInfoList(ref int total, int pageIndex, int pageSize, string clientId, string company, string clientName, string telephone, string agent)
        {
            // The agent condition is appended only for the paged list; it matches exactly and is
            // disabled when empty.
            string where = Filter + " and (@Agent='' or agent=@Agent)";
            // pageIndex is 1-based: pageIndex 3 with pageSize 20 gives Skip 40, so rows 41 to 60
            // in id order. The count query receives the same object and only uses the filter
            // parameters.
            var parameters = new { ClientID = clientId ?? "", Company = company ?? "", ClientName = clientName ?? "", Telephone = telephone ?? "", Agent = agent ?? "", Skip = (pageIndex - 1) * pageSize, PageSize = pageSize };
            // total is computed before the page is fetched and is the full match count, not the
            // page size.
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_client" + where, parameters));
            return QueryList<GwClient>("select * from gw_client" + where + " order by id limit @PageSize offset @Skip", parameters);
        }

        public GwClient Get(string clientId)
        {
            // Matches clientid only; IsIDExists relies on this returning null when no row matches.
            return QueryFirst<GwClient>("select * from gw_client where clientid=@ClientID", new { ClientID = clientId });
        }

        public bool IsIDExists(string clientId)
        {
            return Get(clientId) != null;
        }

        /// <summary>
        /// 新建客户，登录账号即客户账号
        /// </summary>
        public void Add(GwClient info)
        {
            // The client ID is written to both clientid and account, so the login account always
            // equals the client ID.
            ExecuteNonQuery("insert into gw_client (clientid, account, password, clientname, company, address, remark, telephone, agent, permissiondata, parentid, certification_status) values (@ClientID, @ClientID, @Password, @ClientName, @Company, @Address, @Remark, @Telephone, @Agent, @PermissionData, @ParentId, @Certification_Status)",
                new { info.ClientID, info.Password, info.ClientName, info.Company, info.Address, info.Remark, info.Telephone, info.Agent, info.PermissionData, info.ParentId, info.Certification_Status });
        }

        public void Update(GwClient info)
        {
            // The row must match both id and clientid, so a mismatched pair changes nothing.
            // Company, account, parent and certification status are not touched here.
            ExecuteNonQuery("update gw_client set password=@Password, clientname=@ClientName, address=@Address, remark=@Remark, telephone=@Telephone, agent=@Agent, permissiondata=@PermissionData where id=@Id and clientid=@ClientID",
                new { info.Id, info.ClientID, info.Password, info.ClientName, info.Address, info.Remark, info.Telephone, info.Agent, info.PermissionData });
        }

        public void Delete(string clientId)
        {
            ExecuteNonQuery("delete from gw_client where clientid=@ClientID", new { ClientID = clientId });
        }

        public string GetWhiteList(string clientId)
        {
            // Convert.ToString turns a null result into an empty string rather than null.
            return Convert.ToString(ExecuteScalar("select whitelist from gw_client where clientid=@ClientID", new { ClientID = clientId }));
        }

        public string GetBlackList(string clientId)
        {
            return Convert.ToString(ExecuteScalar("select blacklist from gw_client where clientid=@ClientID", new { ClientID = clientId }));
        }

        public void UpdateWhiteList(string clientId, string data)
        {
            // Replaces the whole whitelist text for the client; there is no merge with the old
            // value.
            ExecuteNonQuery("update gw_client set whitelist=@Data where clientid=@ClientID", new { ClientID = clientId, Data = data });
        }

        public void UpdateBlackList(string clientId, string data)
        {
            ExecuteNonQuery("update gw_client set blacklist=@Data where clientid=@ClientID", new { ClientID = clientId, Data = data });
        }
    }
}
