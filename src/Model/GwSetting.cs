/*
 * Holds the settings row that Const.CurrentSetting loads once and caches; its profiles and segment
 * lists are plain strings.
 */
namespace Model
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class GwSetting
    {
        public string WxProfile { get; set; }

        public string SmtpProfile { get; set; }

        public string SmsProfile { get; set; }

        public string CmSegments { get; set; }

        public string CuSegments { get; set; }

        public string CtSegments { get; set; }

        public string GwName { get; set; }

        public string BlackMoContent { get; set; }
    }
}
