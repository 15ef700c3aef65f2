/*
 * Reads and changes the gw_transfer table of mobile numbers through the query helpers inherited
 * from DaoBase. LoadInfoList runs a count query and a page query that share one filter and one
 * parameter object, while the other methods check, insert or delete single rows.
 */
using System;
using System.Collections.Generic;

namespace Dao
{
    public class GwTransferDao : DaoBase
    {
        /// <summary>
        /// 转运手机号分页列表，mobile为空不过滤
        /// </summary>
        public List<Model.GwTransfer> LoadInfoList(string mobile, out int total, int pageIndex, int pageSize)
        {
            // Skip is the number of rows before the page: pageIndex 3 with pageSize 20 gives 40,
            // and pageIndex 1 gives 0. A null mobile becomes "", so the filter below matches every
            // row.
            var parameters = new { Mobile = mobile ?? "", PageSize = pageSize, Skip = (pageIndex - 1) * pageSize };
            // The '%' || @Mobile || '%' concatenation builds a contains pattern, so "138" matches
            // any number that has 138 anywhere in it.
            const string where = " where (@Mobile='' or mobile like '%' || @Mobile || '%')";
            // total counts every matching row, not just the rows of the returned page.
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_transfer" + where, parameters));
            return QueryList<Model.GwTransfer>("select * from gw_transfer" + where + " order by id limit @PageSize offset @Skip", parameters);
        }

        public bool IsExitsMobile(string mobile)
        {
            return Convert.ToInt32(ExecuteScalar("select count(*) from gw_transfer where mobile=@Mobile", new { Mobile = mobile })) > 0;
        }

        public void Add(Model.GwTransfer info)
        {
            ExecuteNonQuery("insert into gw_transfer (mobile, operator) values (@Mobile, @Operator)", new { info.Mobile, info.Operator });
        }

        public void Delete(int id)
        {
            ExecuteNonQuery("delete from gw_transfer where id=@Id", new { Id = id });
        }
    }
}
