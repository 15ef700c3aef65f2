using System;

namespace Model
{
    /// <summary>
    /// 统计选项：0 = 只按时间汇总
    /// </summary>
    [Flags]
    public enum StatisOption
    {
        通道 = 1,
        账号 = 2
    }
}
