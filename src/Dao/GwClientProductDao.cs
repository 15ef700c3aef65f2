/*
 * Checks for and inserts client-to-product links in gw_client_product.
 */
using System;
using Model;

namespace Dao
{
    public class GwClientProductDao : DaoBase
    {
        public bool IsClientProductExists(string clientId, string productId)
        {
            // True when at least one row links this client to this product.
            return Convert.ToInt32(ExecuteScalar("select count(*) from gw_client_product where client_id=@ClientID and product_id=@ProductID", new { ClientID = clientId, ProductID = productId })) > 0;
        }

        public void Add(GwClientProduct model)
        {
            // The caller supplies client_product_id; the statement does not generate it.
            ExecuteNonQuery("insert into gw_client_product (client_product_id, client_id, product_id, activate_status) values (@client_product_id, @client_id, @product_id, @activate_status)",
                new { model.client_product_id, model.client_id, model.product_id, model.activate_status });
        }
    }
}
