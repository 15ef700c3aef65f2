/*
 * Holds one fee statistics row: the period title, channel and account, plus AP and OP fees split
 * into six status columns numbered 0 to 5.
 */
namespace Model
{
    /// <summary>
    /// 费用统计行：时间段、通道、账号及按状态分列的AP/OP费用(厘)
    /// </summary>
    public class GwStatisProfit
    {
        public string Title { get; set; }

        public int OPID { get; set; }

        public string SpID { get; set; }

        /// <summary>
        /// Fees are ints in thousandths of a yuan (厘), so 1500 means 1.5 yuan.
        /// </summary>
        public int APFee0 { get; set; }

        public int APFee1 { get; set; }

        public int APFee2 { get; set; }

        public int APFee3 { get; set; }

        public int APFee4 { get; set; }

        public int APFee5 { get; set; }

        public int OPFee0 { get; set; }

        public int OPFee1 { get; set; }

        public int OPFee2 { get; set; }

        public int OPFee3 { get; set; }

        public int OPFee4 { get; set; }

        public int OPFee5 { get; set; }
    }
}
