/*
 * Tests the SP account editor page in both add and edit modes, checking the results against the
 * gw_sp table. Save behaves like a WebForms postback: it logs in, GETs the page, copies back each
 * hidden field whose name starts with two underscores, and appends the test's own fields. Row and
 * ClientNo read the database by concatenating test ids into SQL. The expected rows show price and
 * balance threshold stored as integers in thousandths, and the client stored by account name.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SmsGateway.Tests
{
    public class SpEditorTests
    {
        const string Page = "/web/gwspupdate.aspx";

        static string ClientNo(string clientId)
        {
            // Maps a client account name to the numeric id that the page uses as its option value.
            return Db.Scalar("select id from gw_client where clientid='" + clientId + "'");
        }

        /// <summary>GETs the page, then posts its hidden fields plus the given ones back to it.</summary>
        static string Save(string path, params string[] fields)
        {
            Site site = Site.Admin();
            var all = new List<string>();
            // The pattern expects type, name and value in that order, as the page renders them.
            // Values are HTML-decoded because they are read from markup but must be posted as raw
            // form values.
            foreach (Match m in Regex.Matches(site.GetHtml(path), "type=\"hidden\" name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\""))
            {
                all.Add(m.Groups[1].Value);
                all.Add(System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
            }
            all.AddRange(fields);
            return Site.Text(site.Post(path, all.ToArray()));
        }

        static string Row(string spId)
        {
            // concat_ws skips NULL arguments, so a NULL column drops out of the string instead of
            // leaving an empty slot between bars.
            return Db.Scalar("select concat_ws('|', clientid, accesscode, sppassword, apid, cmopid, cmgroupid, diverterid, strategyid, price, balancethreshold, remark) from gw_sp where spid='" + spId + "'");
        }

        [Fact]
        public void NewAccountPageListsOptionsAndAdds()
        {
            string html = Site.Admin().GetHtml(Page);
            Assert.Contains("<h4>新增SP账号</h4>", html);
            Assert.Contains("<option value=\"" + ClientNo("spedit") + "\" >编辑客户</option>", html);
            Assert.Contains(">营销拦截 [优先级:3 ]</option>", html);
            // A disabled blacklist entry, whose text contains 失效拦截, must not be offered.
            Assert.DoesNotContain("失效拦截", html);
            Assert.Contains("<option value=\"71\" >广东导流</option>", html);
            Assert.Contains("<option value=\"230001\" >CMPP接入点</option>", html);
            Assert.Contains("<option value=\"1003\" >电信[电信SMGP通道]</option>", html);
            Assert.Contains("<option value=\"71\" >三网通道组</option>", html);

            Save(Page, "Action", "add", "SpID", "970101", "ClientID", ClientNo("spedit"), "AccessCode", "1069711", "Password", "pw", "APID", "230001",
                "CMOPID", "1001", "CMGroupID", "71", "DiverterID", "71", "ClientBlackId", "71", "Price", "0.04", "BalanceThreshold", "2", "Remark", "新增");
            // ClientID was posted as the numeric id but the row holds the name spedit; Price 0.04
            // becomes 40 and BalanceThreshold 2 becomes 2000.
            Assert.Equal("spedit|1069711|pw|230001|1001|71|71|71|40|2000|新增", Row("970101"));
        }

        [Fact]
        public void EditPageFillsTheFormAndUpdates()
        {
            // The SpID query string switches the page to edit mode, with the stored values filled
            // into the form.
            string html = Site.Admin().GetHtml(Page + "?SpID=970001");
            Assert.Contains("<h4>编辑SP账号</h4>", html);
            Assert.Contains("name=\"Action\" value=\"edit\"", html);
            Assert.Contains("name=\"AccessCode\" value=\"1069701\"", html);
            Assert.Contains("name=\"Price\" value=\"0.03\"", html);
            Assert.Contains("name=\"BalanceThreshold\" value=\"5\"", html);
            Assert.Contains("<option value=\"" + ClientNo("spedit") + "\" selected>编辑客户</option>", html);
            Assert.Contains("<option value=\"1002\" selected>", html);

            // CMGroupID, DiverterID and ClientBlackId are not posted, and the expected row shows
            // all three columns reset to 0.
            Save(Page + "?SpID=970001", "Action", "edit", "SpID", "970001", "ClientID", ClientNo("tianhe"), "AccessCode", "1069702", "Password", "pw2",
                "APID", "230000", "CMOPID", "1003", "Price", "0.035", "BalanceThreshold", "7", "Remark", "已编辑");
            Assert.Equal("tianhe|1069702|pw2|230000|1003|0|0|0|35|7000|已编辑", Row("970001"));
        }

        [Theory]
        [InlineData("980001", "选择的SpID:980001已存在，请重新选择!")]
        [InlineData(" ", "客户账号不能为空!")]
        public void AddIsRefused(string spId, string message)
        {
            // The first case reuses the existing SpID 980001, and the second posts a blank SpID
            // with no client. The query afterwards shows 980001 still has price 50 and that no row
            // with an empty or space id was created, so a refused add writes nothing.
            Assert.Contains("alert('" + message + "')", Save(Page, "Action", "add", "SpID", spId, "Price", "9"));
            Assert.Equal("980001:50", Db.Scalar("select string_agg(spid || ':' || price, ',') from gw_sp where spid in ('980001', '', ' ')"));
        }

        [Theory]
        [InlineData("970201", "1.2", "0", "1200|0")]
        [InlineData("970202", "0.0055", "30", "5|30000")]
        public void PriceAndThresholdAreStoredInThousandths(string spId, string price, string threshold, string stored)
        {
            // Traced: 1.2 is stored as 1200, and 0.0055 as 5 (not 6); thresholds 0 and 30 are
            // stored as 0 and 30000.
            Save(Page, "Action", "add", "SpID", spId, "Price", price, "BalanceThreshold", threshold);
            Assert.Equal(stored, Db.Scalar("select price || '|' || balancethreshold from gw_sp where spid='" + spId + "'"));
        }
    }
}
