/*
 * Holds one sequence row's id and name; SysXhDao.GetSysXhList returns these ordered by xhid.
 */
namespace Model
{
    /// <summary>
    /// 系统序号(编号生成)
    /// </summary>
    public class SysXh
    {
        public string xhId { get; set; }

        public string xhName { get; set; }
    }
}
