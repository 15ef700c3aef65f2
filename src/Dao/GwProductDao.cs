/*
 * Data access for products in gw_product: a paged, filtered list, lookup by id, the class rows
 * (classes 0), a name check, and insert, update, enable toggle and delete. Insert and update pass
 * the GwProduct itself as the parameter object.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwProductDao : DaoBase
    {
        /// <summary>
        /// 产品分页列表，空条件不过滤
        /// </summary>
        public List<GwProduct> LoadInfoList(string name, string classes, string is_default, string op_group_id, int pageIndex, int pageSize, out int total)
        {
            // Name matches as a substring; classes, is_default and op_group_id are cast to text so
            // they can compare with the string filters.
            string where = " where (@Name='' or name like '%' || @Name || '%') and (@Classes='' or classes::text=@Classes) and (@IsDefault='' or is_default::text=@IsDefault) and (@OpGroupID='' or op_group_id::text=@OpGroupID)";
            // pageIndex is 1-based: page 2 with size 10 skips 10 rows.
            var parameters = new { Name = name ?? "", Classes = classes ?? "", IsDefault = is_default ?? "", OpGroupID = op_group_id ?? "", Skip = (pageIndex - 1) * pageSize, PageSize = pageSize };
            total = Convert.ToInt32(ExecuteScalar("select count(*) from gw_product" + where, parameters));
            // Sorted by sort, then id, so equal sort values keep a fixed order across pages.
            return QueryList<GwProduct>("select * from gw_product" + where + " order by sort, id limit @PageSize offset @Skip", parameters);
        }

        public GwProduct find(string id)
        {
            // Null when no product has this id.
            return QueryFirst<GwProduct>("select * from gw_product where id=@id", new { id = id });
        }

        /// <summary>
        /// 产品分类(classes 0)
        /// </summary>
        public List<GwProduct> getGwProductClassList()
        {
            return QueryList<GwProduct>("select * from gw_product where classes=0 order by sort, id", null);
        }

        public bool IsNameExists(string name)
        {
            // Exact name match; true when any row already uses the name.
            return Convert.ToInt32(ExecuteScalar("select count(*) from gw_product where name=@name", new { name = name })) > 0;
        }

        public void Add(GwProduct p)
        {
            // Every public property of p becomes a parameter, so p needs a property for each
            // placeholder, such as id and name; the id comes from the caller.
            ExecuteNonQuery("insert into gw_product (id, name, instructions, classes, parent_id, path, is_default, is_enable, sort, op_group_id, api_sp_xh_id, giving_num, remark, icon) values (@id, @name, @instructions, @classes, @parent_id, @path, @is_default, @is_enable, @sort, @op_group_id, @api_sp_xh_id, @giving_num, @remark, @icon)", p);
        }

        public void Update(GwProduct p)
        {
            ExecuteNonQuery("update gw_product set name=@name, instructions=@instructions, classes=@classes, parent_id=@parent_id, path=@path, is_default=@is_default, is_enable=@is_enable, sort=@sort, op_group_id=@op_group_id, api_sp_xh_id=@api_sp_xh_id, giving_num=@giving_num, remark=@remark, icon=@icon where id=@id", p);
        }

        public bool UpdateIs_enable(string id, int is_enable)
        {
            // True when a product with this id existed and was updated.
            return ExecuteNonQuery("update gw_product set is_enable=@is_enable where id=@id", new { id = id, is_enable = is_enable }) > 0;
        }

        public void Delete(string id)
        {
            ExecuteNonQuery("delete from gw_product where id=@id", new { id = id });
        }
    }
}
