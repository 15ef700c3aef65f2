/*
 * Holds one uplink route: its channel, access code, priority, SP account and whether it was added
 * by hand.
 */
namespace Model
{
    /// <summary>
    /// 上行路由
    /// </summary>
    public class GwMoRoute
    {
        public int RouteID { get; set; }

        public int OpID { get; set; }

        public string AccessCode { get; set; }

        public int Priority { get; set; }

        public string PriorityName
        {
            // Any priority above 0 shows as 优先, while 0 and negative values show as 普通.
            get { return Priority > 0 ? "优先" : "普通"; }
        }

        public string SpID { get; set; }

        /// <summary>
        /// 1 = 手工添加，0 = 系统生成
        /// </summary>
        public int IsManual { get; set; }
    }
}
