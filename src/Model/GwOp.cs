namespace Model
{
    /// <summary>
    /// 通道
    /// </summary>
    public class GwOp
    {
        public int OpID { get; set; }

        public string OpName { get; set; }

        /// <summary>
        /// 0 = 停用
        /// </summary>
        public int OpStatus { get; set; }

        public int ApID { get; set; }
    }
}
