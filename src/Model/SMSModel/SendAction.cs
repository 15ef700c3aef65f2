/*
 * Maps one send action row: its id, name and numeric type.
 */
namespace SMSModel
{
    /// <summary>
    /// 发送动作(表sm_sendaction, ActionType 2 = 导流)
    /// </summary>
    public class SendAction
    {
        public int ActionID { get; set; }

        public string ActionName { get; set; }

        public int ActionType { get; set; }
    }
}
