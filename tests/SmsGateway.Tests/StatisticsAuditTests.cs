/*
 * Tests the profit statistics page and its handler, then the message audit cache handler. Statis
 * posts a query and flattens the returned HTML table into text: each cell becomes "value," and
 * each row ends with ";", so whole rows can be compared as strings. The audit tests post actions
 * and check both the JSON Message and the gw_audit_cache rows afterwards. Right checks use other
 * logins: stat sees a reduced set of channels and accounts, and clerk is refused.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace SmsGateway.Tests
{
    public class StatisticsAuditTests
    {
        const string Page = "/admin/GwStatisProfit.aspx", Audit = "/MessageAudit/GwAuditCacheHandler.ashx";

        static string Statis(string type, string end, string opt, string sp = "", string op = "")
        {
            // The start date is fixed at 2023-01-01; empty sp and op post as empty values, and the
            // month case shows they then act as no filter.
            string html = Site.Admin().Handler("/admin/Handler/GwStatisProfitHandler.ashx", "action", "loadStatisProfit", "begintime", "2023-01-01",
                "endtime", end, "statistype", type, "statisoption", opt, "spid", sp, "opid", op).GetProperty("Message").GetString();
            // Traced: "<tr><td>a</td><td>b</td></tr>" first becomes "<tr>a,b,</tr>" and then
            // "a,b;". The cell replace must run first because the row pattern needs the trailing
            // comma before </tr>; without Singleline, a row spanning lines is not matched.
            return Regex.Replace(Regex.Replace(html, "<t[hd][^>]*>(.*?)</t[hd]>", "$1,"), "<tr[^>]*>(.*?),</tr>", "$1;");
        }

        static string Message(params string[] fields)
        {
            // ToString rather than GetString, because GetString throws when Message is not a JSON
            // string.
            return Site.Admin().Handler(Audit, fields).GetProperty("Message").ToString();
        }

        [Fact]
        public void StatisPageShowsDatesAndOptions()
        {
            string html = Site.Admin().GetHtml(Page);
            // The default date range runs from seven days before today to tomorrow.
            foreach (int d in new[] { -7, 1 })
            {
                Assert.Contains("value=\"" + System.DateTime.Today.AddDays(d).ToString("yyyy-MM-dd") + "\"", html);
            }
            Assert.Contains("<option value=\"1003\" >1003-电信SMGP通道</option>", html);
            Assert.DoesNotContain("1004-", html);
            Assert.Contains("<option value=\"980002\" >tianhe-980002</option>", html);
        }

        [Fact]
        public void StatisPageOffersOnlyThe502Targets()
        {
            Site site = new Site();
            // This login holds the 502 right, but only channel 1002 is offered, not 1001.
            site.Login("stat", "stat123");
            string html = site.GetHtml(Page);
            Assert.Contains("1002-联通SGIP通道", html);
            Assert.DoesNotContain("1001-", html);
            Assert.Contains("tianhe-980001", html);
        }

        [Theory]
        [InlineData("clerk", "/web/Index.aspx")]
        [InlineData("", "/Session.aspx")]
        public void StatisPageRedirectsWithoutRight(string user, string location)
        {
            Site site = new Site();
            site.Login(user, "clerk123");
            Assert.Equal(location, site.Get(Page).Headers.Location.OriginalString);
        }

        [Fact]
        public void LoadStatisProfitRefusedWithoutRight()
        {
            Site site = new Site();
            site.Login("clerk", "clerk123");
            // The refusal comes back as plain text rather than the JSON shape, so it is read with
            // Site.Text.
            Assert.Equal("您没有此操作的权限(502)！", Site.Text(site.Post("/admin/Handler/GwStatisProfitHandler.ashx", "action", "loadStatisProfit", "begintime", "2023-01-01", "endtime", "2023-01-03")));
        }

        [Fact]
        public void LoadStatisProfitSumsFeesByDay()
        {
            // After the header cells, only the rows for 2023-01-01 and 2023-01-02 follow.
            Assert.EndsWith("净利润(元);2023-01-01,8,7,4.3,4,3.7,3;2023-01-02,2,2,1.5,1.5,0.5,0.5;", Statis("day", "2023-01-03", "0"));
        }

        [Theory]
        [InlineData("1", "时间,通道,AP", "2023-01-01,1001-移动CMPP通道,6,5,3.3,3,2.7,2;2023-01-01,1002-联通SGIP通道,2,")]
        [InlineData("2", "时间,账户,AP", "2023-01-01,980001,6,5,3.3,3,2.7,2;2023-01-01,980002,2,")]
        [InlineData("3", "时间,通道,账户,AP", "2023-01-01,1001-移动CMPP通道,980001,6,")]
        public void StatisOptionChoosesColumns(string opt, string header, string rows)
        {
            // Option 1 adds a channel column, 2 an account column, and 3 both. The 2023-01-01
            // total of 8 splits into 6 for 1001/980001 and 2 for 1002/980002.
            string s = Statis("day", "2023-01-03", opt);
            Assert.StartsWith(header, s);
            // The last header cell ends with ")", so ");" anchors the match to the first data row.
            Assert.Contains(");" + rows, s);
        }

        [Theory]
        [InlineData("month", "2023-02-01", "", "", "2023-01,19,")]
        [InlineData("day", "2023-01-03", "980002", "", "2023-01-01,2,2,1,1,1,1;2023-01-02,2,")]
        [InlineData("day", "2023-01-06", "980001", "1001", "2023-01-01,6,5,3.3,3,2.7,2;2023-01-05,9,")]
        public void StatisFiltersBySpAndOp(string type, string end, string sp, string op, string rows)
        {
            // The month type groups by yyyy-MM, giving a single January total of 19; the sp and op
            // filters narrow the rows down to that account and channel.
            Assert.Contains(");" + rows, Statis(type, end, "0", sp, op));
        }

        [Theory]
        [InlineData("0", "", "", "20", "1", "hl2:1,hl1:2|2")]
        [InlineData("4", "", "", "20", "1", "hl3:1|1")]
        [InlineData("0", "贷款", "", "20", "1", "hl2:1|1")]
        [InlineData("0", "", "980001", "20", "1", "hl1:2|1")]
        [InlineData("0", "", "980001,980002", "1", "2", "hl1:2|2")]
        public void LoadHeldMessagesByHash(string status, string content, string spids, string size, string index, string rows)
        {
            // Expected results have the form "hash:count,...|totalCount". With page size 1 and
            // index 2, only hl1 is returned while totalCount stays 2.
            var msg = Site.Admin().Handler(Audit, "action", "load", "StartTime", "2023-03-01", "EndTime", "2023-03-02", "auditingStatus", status,
                "content", content, "spids", spids, "pageSize", size, "pageIndex", index).GetProperty("Message");
            // Captures the checkbox value (the hash), skips four cells, then takes the digits that
            // start the next cell.
            var found = Regex.Matches(msg.GetProperty("html").GetString(), "value=\"(\\w+)\" /></td>(?:<td>.*?</td>){4}<td>(\\d+)");
            Assert.Equal(rows, string.Join(",", found.Select(m => m.Groups[1] + ":" + m.Groups[2])) + "|" + msg.GetProperty("totalCount"));
        }

        [Fact]
        public void LoadShowsMessageTextAsText()
        {
            string html = Site.Admin().Handler(Audit, "action", "load", "StartTime", "2023-03-01", "EndTime", "2023-03-02", "auditingStatus", "4").GetProperty("Message").GetProperty("html").GetString();
            // Message text is HTML-encoded, so & appears as &amp; in the cell.
            Assert.Contains("<td>中奖C&amp;优惠</td>", html);
        }

        [Fact]
        public void LoadDetailListsTheMessagesOfAHash()
        {
            string m = Message("action", "loadDetail", "hashCode", "hl1", "startTime", "2023-03-01", "endTime", "2023-03-02");
            // The detail for hl1 lists its two numbers in order.
            Assert.Equal("13801,13802", string.Join(",", Regex.Matches(m, "138\\d+").Select(x => x.Value)));
        }

        [Theory]
        [InlineData("hs4", "4")]
        [InlineData("hs5", "5")]
        [InlineData("hs10", "10")]
        public void SaveAuditSetsTheStatus(string hash, string status)
        {
            Assert.Equal("短信审核完成！", Message("action", "saveAudit", "hashCode", hash, "status", status));
            Assert.Equal(status, Db.Scalar("select status from gw_audit_cache where hash_code='" + hash + "'"));
        }

        [Fact]
        public void SaveAuditOfUnknownHashFails()
        {
            Assert.Equal("审核过程发生错误！nohash", Message("action", "saveAudit", "hashCode", "nohash", "status", "4"));
        }

        [Fact]
        public void AuditAllSetsEveryHash()
        {
            // hashCodes is a JSON array in a string. The unknown hash is reported first, the
            // others are still saved, and the count of 3 includes the failed one.
            string m = Message("action", "auditAll", "status", "5", "hashCodes", "[\"ha1\",\"ha2\",\"nohash\"]");
            Assert.StartsWith("批量审核过程发生错误，nohash：审核失败！审核状态：Rejected.", m);
            Assert.EndsWith("批量拒绝完成，共3个内容！", m);
            Assert.Equal("5,5", Db.Scalar("select string_agg(status::text, ',') from gw_audit_cache where hash_code in ('ha1','ha2')"));
        }

        [Fact]
        public void ApproveAllSendsThroughAChannel()
        {
            // opid 0 is refused; with 1002, every row of the hash gets status 4 plus the channel
            // id and name, and distinct collapses them to one line.
            Assert.Equal("请选择正确的通道！", Message("action", "approveAll", "opid", "0", "hashCodes", "[\"hp1\"]"));
            Assert.EndsWith("批量通过完成，共1个内容！", Message("action", "approveAll", "opid", "1002", "hashCodes", "[\"hp1\"]"));
            Assert.Equal("4,1002,联通SGIP通道", Db.Scalar("select distinct status || ',' || op_id || ',' || op_name from gw_audit_cache where hash_code='hp1'"));
        }
    }
}
