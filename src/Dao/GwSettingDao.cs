/*
 * Reads and writes the gateway settings in gw_setting, which is treated as a single row.
 */
using Model;

namespace Dao
{
    public class GwSettingDao : DaoBase
    {
        public GwSetting Get()
        {
            // Null when the table is empty.
            return QueryFirst<GwSetting>("select * from gw_setting limit 1", null);
        }

        public void Update(string wxProfile, string smtpProfile, string smsProfile, string cmSegments, string cuSegments, string ctSegments, string gwName, string blackMoContent)
        {
            // There is no where clause, so every row of gw_setting gets these values; with an
            // empty table nothing is saved.
            ExecuteNonQuery("update gw_setting set wxprofile=@WxProfile, smtpprofile=@SmtpProfile, smsprofile=@SmsProfile, cmsegments=@CmSegments, cusegments=@CuSegments, ctsegments=@CtSegments, gwname=@GwName, blackmocontent=@BlackMoContent",
                new { WxProfile = wxProfile, SmtpProfile = smtpProfile, SmsProfile = smsProfile, CmSegments = cmSegments, CuSegments = cuSegments, CtSegments = ctSegments, GwName = gwName, BlackMoContent = blackMoContent });
        }
    }
}
