/*
 * Holds one client account record with contact details, agent, parent, certification status and
 * total top-up amount.
 */
namespace Model
{
    /// <summary>
    /// 客户
    /// </summary>
    public class GwClient
    {
        /// <summary>
        /// Id is the numeric key, and ClientID is a separate string field.
        /// </summary>
        public int Id { get; set; }

        public string ClientID { get; set; }

        public string Password { get; set; }

        public string ClientName { get; set; }

        public string Company { get; set; }

        public string Address { get; set; }

        public string Remark { get; set; }

        public string Telephone { get; set; }

        public string Agent { get; set; }

        public string PermissionData { get; set; }

        public string ParentId { get; set; }

        public int Certification_Status { get; set; }

        /// <summary>
        /// A decimal keeps the money total exact.
        /// </summary>
        public decimal Top_up_Amount_Total { get; set; }

        public string Account { get; set; }
    }
}
