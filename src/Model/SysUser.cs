/*
 * Holds a back-office account and answers right checks from its Rights dictionary, which
 * UserDao.Login fills after a successful login.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 后台登录账号
    /// </summary>
    public class SysUser
    {
        public string UserID { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// 权限编号 -> 该权限覆盖的目标编号(如通道编号)
        /// </summary>
        public Dictionary<string, string[]> Rights { get; set; }

        public bool HasRight(string rightId)
        {
            // Returns false instead of throwing when Rights is still null.
            return Rights != null && Rights.ContainsKey(rightId);
        }

        public bool ContainsTargetID(string rightId, string targetId)
        {
            string[] targets;
            // With Rights {"106": ["3","7"]}, ContainsTargetID("106","7") is true and
            // ContainsTargetID("106","5") is false. The match is exact and case-sensitive.
            return Rights != null && Rights.TryGetValue(rightId, out targets) && Array.IndexOf(targets, targetId) >= 0;
        }
    }
}
