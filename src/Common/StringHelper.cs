/*
 * Strips a trailing extension number from an access code when the code ends with it.
 */
namespace Common
{
    public static class StringHelper
    {
        /// <summary>
        /// 去掉接入号末尾的扩展号
        /// </summary>
        public static string TrimEnd(string accessCode, string extNo)
        {
            if (string.IsNullOrEmpty(accessCode) || string.IsNullOrEmpty(extNo) || !accessCode.EndsWith(extNo))
            {
                return accessCode;
            }
            // Example: "12345" with "45" gives "123"; a mismatch or empty input returns accessCode
            // unchanged.
            return accessCode.Substring(0, accessCode.Length - extNo.Length);
        }
    }
}
