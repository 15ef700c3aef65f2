/*
 * Holds one SP account: its client, access code, login and connection details, price and fee type,
 * a channel id for each prefix, diverter, balance threshold and traffic limits.
 */
namespace Model
{
    /// <summary>
    /// SP账号
    /// </summary>
    public class GwSp
    {
        public string SpID { get; set; }

        public string ClientID { get; set; }

        public string AccessCode { get; set; }

        public string SPPassword { get; set; }

        public string ClientIp { get; set; }

        public int ClientPort { get; set; }

        public int Status { get; set; }

        public int Enabled { get; set; }

        public int ApID { get; set; }

        public int Priority { get; set; }

        public int Price { get; set; }

        public string FeeType { get; set; }

        public string Charset { get; set; }

        public string Signatures { get; set; }

        /// <summary>
        /// CMOPID, UNOPID and CTOPID are the same three fields that SMSModel.GwSp carries.
        /// </summary>
        public int CMOPID { get; set; }

        public int UNOPID { get; set; }

        public int CTOPID { get; set; }

        public int DiverterID { get; set; }

        /// <summary>
        /// BalanceThreshold is an int like Price, and SMSModel.GwSp documents both in thousandths
        /// of a yuan.
        /// </summary>
        public int BalanceThreshold { get; set; }

        /// <summary>
        /// 流量限制：1分钟;5分钟;10分钟;30分钟;1小时;4小时;6小时;12小时;24小时 的条数
        /// </summary>
        public string McExpression { get; set; }

        public string Remark { get; set; }
    }
}
