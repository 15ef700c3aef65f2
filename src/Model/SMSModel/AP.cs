/*
 * Maps one row of the sm_ap view: the access point's id, name, provider and status.
 */
namespace SMSModel
{
    /// <summary>
    /// 接入点(视图sm_ap)
    /// </summary>
    public class AP
    {
        public int APID { get; set; }

        public string APName { get; set; }

        public string Provider { get; set; }

        public int APStatus { get; set; }
    }
}
