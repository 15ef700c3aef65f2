/*
 * Inserts one client certification record into gw_client_certification.
 */
using Model;

namespace Dao
{
    public class GwClientCertificationDao : DaoBase
    {
        public void Insert(GwClientCertification module)
        {
            // The anonymous members take the entity's property names, so each must match its
            // placeholder, e.g. Client_ID feeds @Client_ID.
            ExecuteNonQuery("insert into gw_client_certification (client_id, certificate_path, client_classes, audit_status, certification_time, operator, upload_time, remark) values (@Client_ID, @Certificate_Path, @Client_Classes, @Audit_Status, @Certification_Time, @Operator, @Upload_Time, @Remark)",
                new { module.Client_ID, module.Certificate_Path, module.Client_Classes, module.Audit_Status, module.Certification_Time, module.Operator, module.Upload_Time, module.Remark });
        }
    }
}
