/// <summary>
/// 处理程序返回的JSON结果 {"OK":..,"Message":..}
/// </summary>
public class JsonPageResult
{
    /// <summary>
    /// PageHandler serializes this object, so the property names OK and Message become the JSON
    /// keys.
    /// </summary>
    public JsonPageResult(bool ok, object message)
    {
        this.OK = ok;
        this.Message = message;
    }

    public bool OK { get; set; }

    public object Message { get; set; }
}
