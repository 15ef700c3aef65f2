/*
 * Issues and lists numbers from the sys_xh sequence table; each getXh call raises one row's
 * counter by one and returns the new value as a string.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class SysXhDao : DaoBase
    {
        /// <summary>
        /// 取该表的下一个编号
        /// </summary>
        public string getXh(string tableName)
        {
            // The counter is raised and read back in one statement through the returning clause.
            // If no row has this xhid, the result is null.
            object value = ExecuteScalar("update sys_xh set xhvalue=xhvalue+1 where xhid=@XhID returning xhvalue", new { XhID = tableName });
            if (value == null)
            {
                throw new Exception("系统序号不存在：" + tableName);
            }
            return Convert.ToString(value);
        }

        public List<SysXh> GetSysXhList()
        {
            return QueryList<SysXh>("select * from sys_xh order by xhid", null);
        }
    }
}
