/*
 * Maps one mobile number prefix to its province, city and card type.
 */
namespace Model
{
    /// <summary>
    /// 手机号段
    /// </summary>
    public class GwMobileArea
    {
        public int ID { get; set; }

        public string MobileSegment { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string CardType { get; set; }
    }
}
