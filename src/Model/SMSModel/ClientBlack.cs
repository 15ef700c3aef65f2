/*
 * Maps one filtering policy row of sm_clientblack with its name, priority and effect status.
 */
namespace SMSModel
{
    /// <summary>
    /// 拦截过滤策略(表sm_clientblack, EffStatus 0 = 有效)
    /// </summary>
    public class ClientBlack
    {
        public int ClientBlackId { get; set; }

        public string BlackName { get; set; }

        public int Pri { get; set; }

        public int EffStatus { get; set; }
    }
}
