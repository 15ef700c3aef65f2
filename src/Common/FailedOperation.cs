namespace Common
{
    /// <summary>
    /// 权限检查失败时的处理方式
    /// </summary>
    public enum FailedOperation
    {
        /// <summary>
        /// 页面跳转
        /// </summary>
        Redirect,
        /// <summary>
        /// 抛出异常(处理程序返回错误信息)
        /// </summary>
        ThrowException,
        /// <summary>
        /// 直接输出提示文字
        /// </summary>
        Text
    }
}
