/*
 * Maps one sm_operator row: the channel id, its name and the id of its access point.
 */
namespace SMSModel
{
    /// <summary>
    /// 通道(视图sm_operator)
    /// </summary>
    public class Operator
    {
        public int OpID { get; set; }

        public string OpName { get; set; }

        public int APID { get; set; }
    }
}
