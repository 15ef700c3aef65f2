/*
 * Holds one received uplink message: the account, channel and access point it came through, the
 * sender's mobile, access code and extension, a flag, and the content with its format, length and
 * delivery time.
 */
using System;

namespace Model
{
    /// <summary>
    /// 上行短信记录(网关程序写入)
    /// </summary>
    public class GwDm
    {
        public string OPMID { get; set; }

        public string ClientID { get; set; }

        public string SPID { get; set; }

        public int ApID { get; set; }

        public int OpID { get; set; }

        public string Mobile { get; set; }

        public string AccessCode { get; set; }

        public string ExtNo { get; set; }

        public int RDFlag { get; set; }

        public int MsgFormat { get; set; }

        public int MsgLength { get; set; }

        public DateTime DeliverTime { get; set; }

        public string MsgContent { get; set; }
    }
}
