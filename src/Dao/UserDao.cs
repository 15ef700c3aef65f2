/*
 * Checks back-office logins against sys_user and reads menu rows. Login first matches the user id,
 * the password and status 1, then fills the user's Rights from sys_user_right. Those Rights are
 * what SysUser.HasRight and ContainsTargetID later read.
 */
using System.Collections.Generic;
using System.Data;
using Model;

namespace Dao
{
    public class UserDao : DaoBase
    {
        /// <summary>
        /// 校验账号密码，成功时返回带权限的用户，否则返回null
        /// </summary>
        public SysUser Login(string userId, string password)
        {
            // Only accounts with status 1 can log in, and the password is compared exactly as the
            // column holds it.
            SysUser user = QueryFirst<SysUser>("select * from sys_user where userid=@UserID and password=@Password and status=1", new { UserID = userId, Password = password });
            if (user == null)
            {
                return null;
            }
            // A matched user with no right rows still gets an empty dictionary.
            user.Rights = new Dictionary<string, string[]>();
            foreach (DataRow row in ExecuteTable("select rightid, targetids from sys_user_right where userid=@UserID", new { UserID = user.UserID }).Rows)
            {
                // A targetids value of "3,,7" becomes ["3","7"] because empty entries are dropped.
                // A later row with the same rightid overwrites the earlier one.
                user.Rights[(string)row["rightid"]] = ((string)row["targetids"]).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
            return user;
        }

        /// <summary>
        /// 某一父菜单下指定状态的菜单编号列表
        /// </summary>
        public List<SysMenu> LoadSysMenuIDList(int parentId, int status)
        {
            return QueryList<SysMenu>("select * from sys_menu where parentid=@ParentID and status=@Status order by menuid", new { ParentID = parentId, Status = status });
        }
    }
}
