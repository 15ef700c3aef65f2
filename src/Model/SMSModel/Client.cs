/*
 * Maps sm_client rows; ClientID here is the number from gw_client.id, not the string ClientID of
 * Model.GwClient.
 */
namespace SMSModel
{
    /// <summary>
    /// 客户(视图sm_client: ClientID = gw_client.id)
    /// </summary>
    public class Client
    {
        public int ClientID { get; set; }

        public string ClientName { get; set; }

        public int ClientStatus { get; set; }
    }
}
