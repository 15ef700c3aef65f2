/*
 * Plain data holder pairing a numeric Id with a mobile number and an operator string.
 */
namespace Model
{
    /// <summary>
    /// 转运手机号
    /// </summary>
    public class GwTransfer
    {
        public int Id { get; set; }

        public string Mobile { get; set; }

        public string Operator { get; set; }
    }
}
