namespace Dao
{
    /// <summary>
    /// 导流策略
    /// </summary>
    public class GwDiverter
    {
        public int DiverterID { get; set; }

        public string DiverterName { get; set; }

        /// <summary>
        /// 策略内容
        /// </summary>
        public string Content { get; set; }
    }
}
