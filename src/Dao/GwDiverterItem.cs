/*
 * Entity read from gw_diverter_item, holding Keywords, SmMaxLength, Segments and Province plus
 * three parallel sets of OPID, ExtNo and ExtParams under the CM, CU and CT prefixes.
 */
namespace Dao
{
    /// <summary>
    /// 导流项：按内容、号段、省份把短信分到各运营商通道
    /// </summary>
    public class GwDiverterItem
    {
        public int Mode { get; set; }

        public string Keywords { get; set; }

        public int SmMaxLength { get; set; }

        public string Segments { get; set; }

        public int ExtNoMode { get; set; }

        /// <summary>
        /// 省份逗号列表
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// QueryList sets each property only from a column of the same name, ignoring case; missing
        /// columns leave 0 or null.
        /// </summary>
        public int CMOPID { get; set; }

        public int CUOPID { get; set; }

        public int CTOPID { get; set; }

        public string CMExtNo { get; set; }

        public string CUExtNo { get; set; }

        public string CTExtNo { get; set; }

        public string CMExtParams { get; set; }

        public string CUExtParams { get; set; }

        public string CTExtParams { get; set; }
    }
}
