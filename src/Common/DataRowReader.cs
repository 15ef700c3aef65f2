/*
 * Reads columns of one DataRow by name, turning database nulls into an empty string or 0.
 */
using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// 按列名读取DataRow，空值读作""或0
    /// </summary>
    public class DataRowReader
    {
        private DataRow _Row;

        public DataRowReader(DataRow row)
        {
            _Row = row;
        }

        public string GetString(string column)
        {
            return _Row[column] == DBNull.Value ? string.Empty : Convert.ToString(_Row[column]);
        }

        public int GetInt(string column)
        {
            // Non-null values go through Convert.ToInt32, so "12" becomes 12 but non-numeric text
            // throws.
            return _Row[column] == DBNull.Value ? 0 : Convert.ToInt32(_Row[column]);
        }
    }
}
