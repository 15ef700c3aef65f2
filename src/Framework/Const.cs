/// <summary>
/// 全局常量与系统参数
/// </summary>
public static class Const
{
    /// <summary>
    /// Cached settings, filled on the first read of CurrentSetting and kept for the life of the
    /// application domain.
    /// </summary>
    private static Model.GwSetting _CurrentSetting;

    /// <summary>
    /// 系统参数(首次使用时从数据库读取)
    /// </summary>
    public static Model.GwSetting CurrentSetting
    {
        get
        {
            // If dao.Get() returns null, the next read queries the database again.
            if (_CurrentSetting == null)
            {
                using (Dao.GwSettingDao dao = new Dao.GwSettingDao())
                {
                    _CurrentSetting = dao.Get();
                }
            }
            return _CurrentSetting;
        }
    }
}
