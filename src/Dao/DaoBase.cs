/*
 * Base for every data access class here: it keeps one lazily created PostgreSQL connection per
 * instance, built from the SmsGateway connection string, and opens it on demand. Derived classes
 * write SQL with @Name placeholders and pass an anonymous object whose properties become the
 * parameters. Every execution goes through Execute, which closes the connection afterwards, so the
 * next call reopens it from the pool. QueryList maps result columns onto entity properties by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Npgsql;

namespace Dao
{
    /// <summary>
    /// 数据访问基类：连接串取web.config的SmsGateway，参数取匿名对象的属性(@属性名)；
    /// 每次执行后连接即还回连接池(处理程序把Dao放在字段里，不会Dispose)
    /// </summary>
    public class DaoBase : IDisposable
    {
        private NpgsqlConnection _Connection;

        protected NpgsqlConnection Connection
        {
            get
            {
                if (_Connection == null)
                {
                    _Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SmsGateway"].ConnectionString);
                }
                // After Execute closes the connection, this check reopens it, so one instance can
                // run several statements in a row.
                if (_Connection.State != ConnectionState.Open)
                {
                    _Connection.Open();
                }
                return _Connection;
            }
        }

        protected NpgsqlCommand CreateCommand(string sql, object parameters)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, Connection);
            if (parameters != null)
            {
                foreach (PropertyInfo property in parameters.GetType().GetProperties())
                {
                    // Each property name becomes a parameter matching @Name in the SQL; a null
                    // property value is sent as DBNull.Value.
                    command.Parameters.AddWithValue(property.Name, property.GetValue(parameters, null) ?? DBNull.Value);
                }
            }
            return command;
        }

        protected DataTable ExecuteTable(string sql, object parameters)
        {
            return Execute(sql, parameters, delegate(NpgsqlCommand command)
            {
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
                {
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
            });
        }

        protected int ExecuteNonQuery(string sql, object parameters)
        {
            return Execute(sql, parameters, command => command.ExecuteNonQuery());
        }

        protected object ExecuteScalar(string sql, object parameters)
        {
            return Execute(sql, parameters, command => command.ExecuteScalar());
        }

        private T Execute<T>(string sql, object parameters, Func<NpgsqlCommand, T> execute)
        {
            try
            {
                using (NpgsqlCommand command = CreateCommand(sql, parameters))
                {
                    return execute(command);
                }
            }
            finally
            {
                // Runs even when the command throws, so the connection goes back to the pool after
                // both success and failure.
                _Connection.Close();
            }
        }

        /// <summary>
        /// 按列名(不区分大小写)填充实体的同名属性
        /// </summary>
        protected List<T> QueryList<T>(string sql, object parameters) where T : new()
        {
            DataTable table = ExecuteTable(sql, parameters);
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    // Read-only properties, columns the query did not return and null cells are
                    // skipped, leaving the property at its constructor default.
                    if (!property.CanWrite || !table.Columns.Contains(property.Name) || row[property.Name] == DBNull.Value)
                    {
                        continue;
                    }
                    // Nullable types are unwrapped first, so an int? property is converted as int;
                    // enum properties go through Enum.ToObject, so a column value 2 becomes the
                    // enum member whose value is 2.
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = row[property.Name];
                    property.SetValue(item, type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type), null);
                }
                list.Add(item);
            }
            return list;
        }

        protected T QueryFirst<T>(string sql, object parameters) where T : class, new()
        {
            List<T> list = QueryList<T>(sql, parameters);
            // All matching rows are read and mapped before the first is taken; when there are no
            // rows, the result is null.
            return list.Count == 0 ? null : list[0];
        }

        public void Dispose()
        {
            if (_Connection != null)
            {
                _Connection.Dispose();
                _Connection = null;
            }
        }
    }
}
