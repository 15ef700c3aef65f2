namespace Model
{
    /// <summary>
    /// 路由来源：Y = 手工添加，N = 系统生成(不可更改)
    /// </summary>
    public enum IsManual
    {
        N = 0,
        Y = 1
    }
}
