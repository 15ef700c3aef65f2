/*
 * Maps one sm_operatorgroup row with its group id and name.
 */
namespace SMSModel
{
    /// <summary>
    /// 通道组(表sm_operatorgroup)
    /// </summary>
    public class OperatorGroup
    {
        public int OPGroupID { get; set; }

        public string GroupName { get; set; }
    }
}
