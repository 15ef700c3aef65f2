/*
 * Holds one access point row: its id, name, provider and status code.
 */
namespace Model
{
    /// <summary>
    /// 接入点
    /// </summary>
    public class GwAp
    {
        public int ApID { get; set; }

        public string ApName { get; set; }

        public string Provider { get; set; }

        public int ApStatus { get; set; }
    }
}
