/*
 * Content audit states with fixed numeric values 4, 5 and 10.
 */
namespace Model
{
    /// <summary>
    /// 内容审核状态
    /// </summary>
    public enum AuditingStatus
    {
        Approved = 4,
        Rejected = 5,
        Review = 10
    }
}
