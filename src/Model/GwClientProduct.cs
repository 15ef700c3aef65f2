/*
 * Links a client to a product with an activation status; the property names keep the lower-case
 * column style.
 */
namespace Model
{
    /// <summary>
    /// 客户的产品
    /// </summary>
    public class GwClientProduct
    {
        public string client_product_id { get; set; }

        public string client_id { get; set; }

        public string product_id { get; set; }

        public int activate_status { get; set; }
    }
}
