/*
 * Holds one channel group: its id and name.
 */
namespace Model
{
    /// <summary>
    /// 通道组
    /// </summary>
    public class GwOpGroup
    {
        public int GroupID { get; set; }

        public string GroupName { get; set; }
    }
}
