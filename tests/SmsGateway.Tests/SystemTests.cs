/*
 * End-to-end checks of login, logout through Session.aspx, page and handler permission checks, and
 * saving system settings through SettingHandler.ashx. Each test builds its own Site, so cookies
 * never carry over between tests, and anonymous instances test the redirects. Handler tests read
 * the JSON OK flag and Message. The settings save test reads gw_setting back and checks the new
 * name in the Index page title.
 */
using System.Net;

namespace SmsGateway.Tests
{
    public class SystemTests
    {
        [Fact]
        public void LoginLandsOnIndexUnderTheGatewayName()
        {
            Site site = new Site();
            var response = site.Login("admin", "admin123");
            // A good login answers 302 to Index; since redirects are off, Location can be read
            // here.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/web/Index.aspx", response.Headers.Location.OriginalString);
            string html = site.GetHtml("/web/Index.aspx");
            // The title is compared against gwname read live, because another test in this class
            // rewrites that value.
            Assert.Contains("<title>" + Db.Scalar("select gwname from gw_setting"), html);
            Assert.Contains("href=\"GwMoRoute.aspx\"", html);
        }

        [Fact]
        public void WrongPasswordStaysOnTheLoginPage()
        {
            var response = new Site().Login("admin", "wrong");
            // A failed login re-renders the login page with 200 and an error text instead of
            // redirecting.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("用户名或密码错误！", Site.Text(response));
        }

        [Fact]
        public void SessionPageEndsTheLogin()
        {
            Site site = Site.Admin();
            // Opening Session.aspx ends the login, so the same cookies are afterwards redirected
            // away from a protected page.
            Assert.Contains("parent.location.href='Default.aspx'", site.GetHtml("/Session.aspx"));
            Assert.Equal("/Session.aspx", site.Get("/admin/SysOperationLog.aspx").Headers.Location.OriginalString);
        }

        [Fact]
        public void ProductPageOpens()
        {
            Assert.Contains("产品功能与特点", new Site().GetHtml("/Default/test/Pinfo.aspx"));
        }

        [Fact]
        public void OperationLogShowsIpsAndMenus()
        {
            string html = Site.Admin().GetHtml("/admin/SysOperationLog.aspx");
            Assert.Contains("<span id=\"IP\">127.0.0.1</span>", html);
            Assert.Contains("<option value=\"1\">1-系统管理</option>", html);
            // Disabled menus are left out of the menu list.
            Assert.DoesNotContain("停用菜单", html);
        }

        [Fact]
        public void OperationLogWithoutLoginGoesToSession()
        {
            Assert.Equal("/Session.aspx", new Site().Get("/admin/SysOperationLog.aspx").Headers.Location.OriginalString);
        }

        [Fact]
        public void PageRightRefusedThrows()
        {
            Site site = new Site();
            site.Login("clerk", "clerk123");
            var response = site.Get("/admin/SysOperationLog.aspx");
            // A page refusal surfaces as a 500 whose body carries the right number, unlike the
            // statistics page, which redirects.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("您没有此操作的权限(404)", Site.Text(response));
        }

        [Fact]
        public void HandlerWithoutLoginAnswersNotOk()
        {
            var result = new Site().Handler("/SettingHandler.ashx", "action", "save");
            // Without a session, the handler still answers with the JSON shape, with OK false.
            Assert.False(result.GetProperty("OK").GetBoolean());
        }

        [Fact]
        public void UnknownActionAnswersNotOk()
        {
            var result = Site.Admin().Handler("/SettingHandler.ashx", "action", "nothing");
            Assert.False(result.GetProperty("OK").GetBoolean());
            // An unknown action is echoed back in the message.
            Assert.Equal("Invalid Action=nothing", result.GetProperty("Message").GetString());
        }

        [Fact]
        public void HandlerRightRefusedThrows()
        {
            Site site = new Site();
            site.Login("clerk", "clerk123");
            // A handler refusal answers JSON with OK false instead of a 500.
            var result = site.Handler("/SettingHandler.ashx", "action", "save", "wxProfile", "{}", "smtpProfile", "{}", "smsProfile", "{}");
            Assert.False(result.GetProperty("OK").GetBoolean());
            Assert.Equal("您没有此操作的权限(1071)！", result.GetProperty("Message").GetString());
        }

        [Fact]
        public void SettingsSaveChangesTheGatewayName()
        {
            Site site = Site.Admin();
            var result = site.Handler("/SettingHandler.ashx", "action", "save", "wxProfile", "{}", "smtpProfile", "{\"host\":\"127.0.0.1\"}", "smsProfile", "{}",
                "cmSegments", "134", "cuSegments", "130", "ctSegments", "133", "gwName", "测试网关", "blackMoContent", "退订;*TD");
            Assert.True(result.GetProperty("OK").GetBoolean());
            Assert.Equal("系统参数保存成功！", result.GetProperty("Message").GetString());
            // Reads the stored name and the semicolon-separated blocked MO contents back from
            // gw_setting.
            Assert.Equal("测试网关|退订;*TD", Db.Scalar("select gwname || '|' || blackmocontent from gw_setting"));
            Assert.Contains("<title>测试网关</title>", site.GetHtml("/web/Index.aspx"));
        }

        [Theory]
        [InlineData("", "{}", "退订", "WxProfile数据异常")]
        [InlineData("{}", "{", "退订", "Unexpected end")]
        [InlineData("{}", "{}", "退订,TD", "多个上行内容之间用英文分号")]
        public void SettingsSaveRefusesBadInput(string wxProfile, string smtpProfile, string blackMoContent, string message)
        {
            // Only the message prefix is checked: an empty wxProfile is refused by the handler's
            // own text, a malformed smtpProfile fails with the JSON parser's message, and contents
            // separated by a comma are refused.
            var result = Site.Admin().Handler("/SettingHandler.ashx", "action", "save", "wxProfile", wxProfile, "smtpProfile", smtpProfile, "smsProfile", "{}",
                "gwName", "x", "blackMoContent", blackMoContent);
            Assert.False(result.GetProperty("OK").GetBoolean());
            Assert.StartsWith(message, result.GetProperty("Message").GetString());
        }
    }
}
