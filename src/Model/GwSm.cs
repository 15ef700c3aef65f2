/*
 * Holds one downlink message record with ids from both sides, the mobile number and content,
 * long-message part data, resend flags, times, fee counts and result codes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 下行短信记录(网关程序写入)
    /// </summary>
    public class GwSm
    {
        public string APMID { get; set; }

        public string OPMID { get; set; }

        public string ClientID { get; set; }

        public string SPID { get; set; }

        public int ApID { get; set; }

        public string OpName { get; set; }

        public string AccessCode { get; set; }

        public string ExtNo { get; set; }

        public string Mobile { get; set; }

        public int PkNumber { get; set; }

        public int PkTotal { get; set; }

        /// <summary>
        /// Tpudhi, PkTotal and PkNumber mirror the CMPP submit fields of the same names.
        /// </summary>
        public int Tpudhi { get; set; }

        public int MsgFormat { get; set; }

        public int MsgLength { get; set; }

        public string MsgContent { get; set; }

        public int ResendStatus { get; set; }

        public int ResendFlag { get; set; }

        /// <summary>
        /// The three times are non-nullable DateTime, so an unset time reads as DateTime.MinValue.
        /// </summary>
        public DateTime SubmitTime { get; set; }

        public DateTime OpSubmitTime { get; set; }

        public DateTime OpDeliverTime { get; set; }

        public int APFeeCount { get; set; }

        public int OPFeeCount { get; set; }

        public long APResult { get; set; }

        public long OPResult { get; set; }

        public string Stat { get; set; }
    }
}
