/*
 * Holds one menu row; UserDao.LoadSysMenuIDList selects these by ParentID and Status, ordered by
 * MenuID.
 */
namespace Model
{
    /// <summary>
    /// 系统菜单
    /// </summary>
    public class SysMenu
    {
        public int MenuID { get; set; }

        public string MenuName { get; set; }

        public int ParentID { get; set; }

        public int Status { get; set; }
    }
}
