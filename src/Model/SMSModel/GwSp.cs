/*
 * Maps one row of the sm_gwsp view, which is a wider SP account shape than Model.GwSp. It adds a
 * numeric client number, a channel group with a failover flag for each prefix, extension lists,
 * fixed channel ids and many integer mode and flag switches.
 */
namespace SMSModel
{
    /// <summary>
    /// SP账号(视图sm_gwsp: gw_sp加上客户编号ClientNo = gw_client.id)
    /// </summary>
    public class GwSp
    {
        public string SpID { get; set; }

        /// <summary>
        /// ClientNo is an int, unlike the string ClientID of Model.GwSp.
        /// </summary>
        public int ClientNo { get; set; }

        public string AccessCode { get; set; }

        public string SPPassword { get; set; }

        public string ClientIp { get; set; }

        public int ClientPort { get; set; }

        public string MTPattern { get; set; }

        public string MoPattern { get; set; }

        public string CTPattern { get; set; }

        public int Status { get; set; }

        public int Enabled { get; set; }

        public string Remark { get; set; }

        public int MaxConnCount { get; set; }

        public string SrcAdd { get; set; }

        public string Charset { get; set; }

        public string FeeType { get; set; }

        /// <summary>单价, 千分之一元</summary>
        public int Price { get; set; }

        public int SubmitBatchSize { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// CUGroupID pairs with UNGroupFailOverEnable, while the other two group ids share their
        /// prefix with their failover flag.
        /// </summary>
        public int CMGroupID { get; set; }

        public int CMGroupFailOverEnable { get; set; }

        public int CUGroupID { get; set; }

        public int UNGroupFailOverEnable { get; set; }

        public int CTGroupID { get; set; }

        public int CTGroupFailOverEnable { get; set; }

        /// <summary>
        /// SPGroupFailOverEnable stands apart from the three per-prefix failover flags.
        /// </summary>
        public int SPGroupFailOverEnable { get; set; }

        public string Signatures { get; set; }

        public int DiverterID { get; set; }

        public int StrategyID { get; set; }

        public int ApID { get; set; }

        /// <summary>
        /// Every flag and mode field here is a plain int, so an unset one reads 0.
        /// </summary>
        public int TransferFlag { get; set; }

        public int ExnoExtensionMode { get; set; }

        public int NeedReportFlag { get; set; }

        public int ValidTimePermitting { get; set; }

        public int ForbiddenReportFlag { get; set; }

        public int FixSignFlag { get; set; }

        public string FixSign { get; set; }

        public int SignatureMode { get; set; }

        public int RouterType { get; set; }

        public int AuditingMode { get; set; }

        public int ChargeType { get; set; }

        /// <summary>余额告警阈值, 千分之一元</summary>
        public int BalanceThreshold { get; set; }

        public string AlarmMobile { get; set; }

        /// <summary>
        /// CMExtensions, UNExtensions and CTExtensions are strings, one per prefix, kept next to
        /// the matching CMOPID, UNOPID and CTOPID channel ids below.
        /// </summary>
        public string CMExtensions { get; set; }

        public string UNExtensions { get; set; }

        public string CTExtensions { get; set; }

        public int CMOPID { get; set; }

        public int UNOPID { get; set; }

        public int CTOPID { get; set; }

        public int ProvincialNetworkMode { get; set; }

        public int VerCodeMode { get; set; }

        public int CombinationMode { get; set; }
    }
}
