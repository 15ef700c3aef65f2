/*
 * Generic data access for entity types: the table name comes from the type name (AP reads sm_ap),
 * rows map to T through DaoBase.QueryList, and Instance hands out a new object on each access, so
 * each caller works on its own connection.
 */
using System.Collections.Generic;
using System.Reflection;

namespace DataAccess
{
    /// <summary>
    /// SMSModel实体的数据访问: 实体T读表或视图 sm_类名(小写), 主键为T的第一个属性
    /// </summary>
    public class BLLFactory<T> : Dao.DaoBase where T : class, new()
    {
        public static BLLFactory<T> Instance
        {
            get { return new BLLFactory<T>(); }
        }

        private static string Table
        {
            get { return "sm_" + typeof(T).Name.ToLower(); }
        }

        public List<T> FindList(string where, string orderBy)
        {
            string sql = "select * from " + Table;
            // where and orderBy are pasted into the SQL as given; blank text skips the clause,
            // while null throws on Trim.
            if (where.Trim() != "")
            {
                sql += " where " + where;
            }
            if (orderBy.Trim() != "")
            {
                sql += " order by " + orderBy;
            }
            return QueryList<T>(sql, null);
        }

        public T FindByID(object id)
        {
            // The key column is the name of T's first reflected property; when no row matches, the
            // result is null.
            return QueryFirst<T>("select * from " + Table + " where " + typeof(T).GetProperties()[0].Name + "=@ID", new { ID = id });
        }

        public bool ExistsSpId(string spId)
        {
            return FindByID(spId) != null;
        }

        /// <summary>
        /// 调用存储过程, parameters的属性为过程的命名参数: select 过程(名 => @名, ..)
        /// </summary>
        public void ExecuteSP(string procedure, object parameters)
        {
            List<string> arguments = new List<string>();
            foreach (PropertyInfo property in parameters.GetType().GetProperties())
            {
                // Example: procedure p with new { A = 1 } runs "select p(A => @A)", PostgreSQL
                // named-argument notation.
                arguments.Add(property.Name + " => @" + property.Name);
            }
            ExecuteNonQuery("select " + procedure + "(" + string.Join(", ", arguments) + ")", parameters);
        }
    }
}
