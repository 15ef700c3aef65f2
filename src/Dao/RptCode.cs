/*
 * Holds one status-report code mapping: the old code, the code it is turned into, and a remark.
 */
namespace Dao
{
    /// <summary>
    /// 状态报告代码转换
    /// </summary>
    public class RptCode
    {
        public string OldCode { get; set; }

        public string NewCode { get; set; }

        public string Remark { get; set; }
    }
}
