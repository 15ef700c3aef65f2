/*
 * Holds one client's certification upload: file path, class, audit status, operator, remark, and
 * the upload and certification times.
 */
namespace Model
{
    /// <summary>
    /// 客户认证资料
    /// </summary>
    public class GwClientCertification
    {
        public string Client_ID { get; set; }

        public string Certificate_Path { get; set; }

        public int Client_Classes { get; set; }

        public int Audit_Status { get; set; }

        public System.DateTime Certification_Time { get; set; }

        public string Operator { get; set; }

        public System.DateTime Upload_Time { get; set; }

        public string Remark { get; set; }
    }
}
