/*
 * Covers uplink routes, received and sent message lists, transfer numbers and number segments
 * through their handlers, mainly as admin. Call asserts that the reply's OK flag equals the
 * expected value and returns the Message payload, and Ok is that call when success is expected.
 * Route looks up a route ID by access code, giving an empty string once the route is gone. Sent
 * fixes the day and start time shared by the sent-message tests. Results are checked against
 * totals, fragments of the rendered HTML and database rows.
 */
using System.Text.Json;

namespace SmsGateway.Tests
{
    public class RoutesMessagesTests
    {
        const string Mo = "/Routes/GwMoRouteHandler.ashx", Tr = "/glxt/Handler/GwTransfer.ashx";

        static JsonElement Ok(string path, params string[] fields)
        {
            return Call(true, path, fields);
        }

        static JsonElement Call(bool ok, string path, params string[] fields)
        {
            // Each call opens a new admin session.
            var r = Site.Admin().Handler(path, fields);
            Assert.True(ok == r.GetProperty("OK").GetBoolean(), r.ToString());
            return r.GetProperty("Message");
        }

        static string Route(string code)
        {
            return Db.Scalar("select routeid from gw_mo_route where accesscode='" + code + "'");
        }

        static string Get(JsonElement m, string name)
        {
            return m.GetProperty(name).ToString();
        }

        [Fact]
        public void RoutePageListsAccountsAndChannels()
        {
            string html = Site.Admin().GetHtml("/web/GwMoRoute.aspx");
            Assert.Contains("<option value=\"980002\">tianhe-980002</option>", html);
            Assert.Contains("<option value=\"1004\">1004-移动备用通道</option>", html);
            Assert.Contains("fetch('../Routes/GwMoRouteHandler.ashx'", html);
        }

        [Theory]
        [InlineData("0", "980002", "", "2", "4", "data-id=\"")]
        [InlineData("1004", "", "106900", "1", "1", "<td>优先</td>")]
        [InlineData("1002", "980001", "1069001", "1", "1", "系统生成，无法更改")]
        public void RouteListFiltersAndPages(string op, string sp, string code, string page, string total, string mark)
        {
            // Every case asks for pages of 3. totalCount is the full match count, not the page's
            // row count, so with 4 matches, page 2 still reports 4.
            var m = Ok(Mo, "action", "loadGwMoRoutePageList", "opID", op, "spID", sp, "accessCode", code, "pageSize", "3", "pageIndex", page);
            Assert.Equal(total, Get(m, "totalCount"));
            // A system-generated route shows a "cannot change" note instead of action links.
            Assert.Contains(mark, Get(m, "html"));
        }

        [Fact]
        public void RouteSaveUpdateGetDelete()
        {
            Assert.Equal("创建上行路由成功！", Ok(Mo, "action", "save", "opID", "1003", "accessCode", "10690077", "spID", "980001", "priority", "1").GetString());
            // A route saved through the handler is stored as hand-made (ismanual 1) with the given
            // channel and priority.
            Assert.Equal("1003|1|1", Db.Scalar("select opid || '|' || priority || '|' || ismanual from gw_mo_route where accesscode='10690077'"));
            string id = Route("10690011");
            // Update moves route 10690011 to channel 1002; getGwMoRoute then reads it back by ID.
            Ok(Mo, "action", "update", "routeID", id, "opID", "1002", "accessCode", "10690066", "spID", "980001");
            Assert.Equal("1002", Get(Ok(Mo, "action", "getGwMoRoute", "routeID", id), "OpID"));
            Ok(Mo, "action", "delete", "routeID", Route("10690012"));
            Assert.Equal("", Route("10690012"));
            // getGwSp returns the account's raw rate expression as stored.
            Assert.Equal("10;0;100;0;1000;0;0;0;20000", Get(Ok(Mo, "action", "getGwSp", "spID", "980001"), "McExpression"));
        }

        [Theory]
        [InlineData("0", "1069", "980001", "请选择通道！")]
        [InlineData("1001", "", "980001", "上行接入号不能为空！")]
        [InlineData("1001", "1069", "", "请选择帐号！")]
        public void RouteSaveRefusesMissingFields(string op, string code, string sp, string message)
        {
            // The failure message is compared exactly; each case leaves out one of channel, access
            // code or account.
            Assert.Equal(message, Call(false, Mo, "action", "save", "opID", op, "accessCode", code, "spID", sp).GetString());
        }

        [Fact]
        public void RefreshRebuildsSystemRoutesKeepsHandMade()
        {
            // Snapshot of the hand-made routes of account 980002, as route ID plus access code.
            const string manual = "select string_agg(routeid || accesscode, ',') from gw_mo_route where ismanual=1 and spid='980002'";
            string before = Db.Scalar(manual);
            Ok(Mo, "action", "loadRefresh");
            // Refresh drops the stale system route 1069999.
            Assert.Equal("", Route("1069999"));
            // It leaves six system routes for the two accounts.
            Assert.Equal("6", Db.Scalar("select count(*) from gw_mo_route where ismanual=0 and spid in ('980001', '980002')"));
            // The hand-made routes keep their IDs and access codes unchanged.
            Assert.Equal(before, Db.Scalar(manual));
        }

        [Theory]
        [InlineData("save", "3061")]
        [InlineData("update", "3062")]
        [InlineData("delete", "3063")]
        public void RouteRightsRefusedAsText(string action, string right)
        {
            Site site = new Site();
            site.Login("clerk", "clerk123");
            var response = site.Post(Mo, "action", action, "routeID", Route("10690013"), "opID", "1002", "accessCode", "1069", "spID", "980001");
            // Missing rights on this handler come back as plain text, not JSON, naming rights 3061
            // to 3063 for save, update and delete.
            Assert.Equal("text/plain", response.Content.Headers.ContentType.MediaType);
            Assert.Equal("您没有此操作的权限(" + right + ")！", Site.Text(response));
            // The route still has channel 1001, so nothing was changed.
            Assert.Equal("1001", Db.Scalar("select opid from gw_mo_route where accesscode='10690013'"));
        }

        [Theory]
        [InlineData("230001", "1001", "980001", "1069001", "2024-05-01", "2", "M2")]
        [InlineData("", "", "", "106900188", "", "1", "<td>2024/5/1 9:00:00</td>")]
        [InlineData("230000", "", "", "", "2024-05-02", "0", "暂无信息")]
        public void ReceivedMessagesFilterAndPage(string ap, string op, string sp, string dest, string date, string total, string mark)
        {
            // Pages hold one row, so totalCount is the only check on how many matched; an empty
            // result renders "暂无信息".
            var m = Ok("/Routes/GwDmHandler.ashx", "action", "loadGwDmPageList", "SelectedApID", ap, "SelectedOpID", op, "SelectedSpID", sp,
                "SelectedDestnationID", dest, "SelectedDate", date, "pageSize", "1");
            Assert.Equal(total, Get(m, "totalCount"));
            Assert.Contains(mark, Get(m, "html"));
        }

        [Theory]
        [InlineData("/gwSmHandler.ashx", "loadGwSmPageList", "TableList", ">您好&amp;再见</td>")]
        [InlineData("/gwSmHandler.ashx", "loadGwSmResendPageList", "TableList", ">您好&amp;再见</td>")]
        [InlineData("/Routes/GwDmHandler.ashx", "loadGwDmPageList", "html", ">您好&amp;再见</td>")]
        [InlineData(Mo, "loadGwMoRoutePageList", "html", "<td>1068&amp;1</td>")]
        public void StoredTextListedAsText(string path, string action, string list, string text)
        {
            // The same field set is sent to all four list actions, and each list must show stored
            // "&" encoded as "&amp;".
            var m = Ok(path, "action", action, "SelectedDate", "2024-05-01", "BeginTime", "10:00:00", "EndTime", "11:30:00", "accessCode", "1068");
            Assert.Contains(text, Get(m, list));
        }

        static JsonElement Sent(string action, string end, string status = "-1", string sp = "")
        {
            // Status "-1" and an empty account are the defaults used when a test sets neither.
            return Ok("/gwSmHandler.ashx", "action", action, "SelectedDate", "2024-05-01", "BeginTime", "10:00:00", "EndTime", end, "TStatus", status, "SelectedSpID", sp);
        }

        [Fact]
        public void SentMessagesOfOneDayBetweenTimes()
        {
            var m = Sent("loadGwSmPageList", "10:30:00");
            Assert.Equal("5", Get(m, "TotalCount"));
            string html = Get(m, "TableList");
            // The extension is shown after the access code in its own danger-styled span.
            Assert.Contains("<span>1069001</span><span class=\"text-danger\">88</span>", html);
            Assert.Contains("失败短信已补发", html);
            Assert.Contains("<td>2.5</td>", html);
            Assert.Contains("<td>无法计算</td>", html);
            // A message outside 10:00 to 10:30 must not be listed.
            Assert.DoesNotContain("A6", html);
            // Each delivery status maps to a label style and text: success primary, submit
            // failures and UNDELIV danger or warning, and anything else plain "未知".
            foreach (string label in new[] { "-primary\">发送成功(DELIVRD)", "-danger\">AP提交失败(5)", "-danger\">OP提交失败(7)", "-warning\">发送失败(UNDELIV)", "\">未知" })
            {
                Assert.Contains("<span class=\"label label" + label, html);
            }
        }

        [Theory]
        [InlineData("loadGwSmPageList", "0", "980002", "1")]
        [InlineData("loadGwSmPageList", "1", "980002", "2")]
        [InlineData("loadGwSmPageList", "-1", "980001", "2")]
        [InlineData("loadGwSmResendPageList", "-1", "", "1")]
        public void SentMessagesFilterByStatusAccountResend(string action, string status, string sp, string total)
        {
            // The window runs to 11:30 so status, account and the resend list can be filtered
            // within it.
            var m = Sent(action, "11:30:00", status, sp);
            Assert.Equal(total, Get(m, "TotalCount"));
        }

        [Fact]
        public void TransferNumbersListSaveDelete()
        {
            // With pageSize 1 and pageIndex 2, page 2 holds the second of the two numbers that
            // match "1390000", and total stays 2.
            var m = Ok(Tr, "action", "loadGwTransfer", "mobile", "1390000", "pageSize", "1", "pageIndex", "2");
            Assert.Equal("2", Get(m, "total"));
            Assert.Contains("<td>13900000002</td><td>联通</td>", Get(m, "html"));
            Assert.Equal("创建成功！", Ok(Tr, "action", "save", "telphone", "13811112222", "selectId", "移动").GetString());
            Assert.Equal("移动", Db.Scalar("select operator from gw_transfer where mobile='13811112222'"));
            Ok(Tr, "action", "deleteMobile", "mobileId", Db.Scalar("select id from gw_transfer where mobile='13700000003'"));
            Assert.Equal("0", Db.Scalar("select count(*) from gw_transfer where mobile='13700000003'"));
        }

        [Theory]
        [InlineData("", "手机号码称不能为空！")]
        [InlineData("13900000001", "手机号码已存在！")]
        public void TransferSaveRefusesEmptyOrDuplicate(string mobile, string message)
        {
            // The empty number and the existing number are each refused with their own message.
            Assert.Equal(message, Call(false, Tr, "action", "save", "telphone", mobile).GetString());
        }

        [Theory]
        [InlineData("138", "广东", "移动", "2", "<td>1380001</td><td>广东-深圳</td>")]
        [InlineData("", "北京", "", "1", "<td>1300000</td>")]
        public void NumberSegmentsFilterAndPage(string segment, string province, string cardType, string total, string mark)
        {
            // pageIndex is set to the expected total so the last page is requested: with total "2"
            // the row on page 2 is segment 1380001.
            var m = Ok("/admin/Handler/GwMobileAreaHandler.ashx", "action", "loadMobileAreaPageList", "segment", segment, "province", province, "cardtype", cardType,
                "pageSize", "1", "pageIndex", total);
            Assert.Equal(total, Get(m, "total"));
            Assert.Contains(mark, Get(m, "html"));
        }
    }
}
