/*
 * Holds one pre-approved content pattern, tied to an SP account by SpID.
 */
namespace Model
{
    /// <summary>
    /// SP账号的前置(免审)模板
    /// </summary>
    public class GwSpPrePattern
    {
        public int PatternID { get; set; }

        public string SpID { get; set; }

        public string Pattern { get; set; }

        public string Remark { get; set; }
    }
}
