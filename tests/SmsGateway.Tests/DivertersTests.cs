/*
 * Exercises the diverter list, edit and handler pages together with the report-code maintenance
 * pages, checking rendered HTML, handler JSON, and the rows left in gw_diverter, gw_diverter_item
 * and gw_rpt_code. Report-code pages answer with script alerts, so those tests search the response
 * text for alert calls. Right checks are tested for anonymous visitors, who are sent to the
 * session page, and for a clerk user, who is redirected or refused with the right's number.
 */
using System.Net;

namespace SmsGateway.Tests
{
    public class DivertersTests
    {
        const string Codes = "/GwRptCodeUpdate.aspx";

        /// <summary>
        /// Counts gw_rpt_code rows matching the given condition text, returned as a string.
        /// </summary>
        static string Rpt(string sql)
        {
            return Db.Scalar("select count(*) from gw_rpt_code where " + sql);
        }

        [Fact]
        public void DiverterPageLoadsItsScripts()
        {
            Site site = Site.Admin();
            string html = site.GetHtml("/GwDiverter.aspx");
            Assert.Contains("url: \"GwDiverter.ashx\"", html);
            Assert.Contains("lannedor", site.GetHtml("/js/lannedor-pager.js"));
            Assert.Contains("showLoading", site.GetHtml("/js/jquery-loading.js"));
            Assert.Contains("jQuery v2.1.4", site.GetHtml("/js/jquery.min.js"));
        }

        [Fact]
        public void HandlerListsDiverters()
        {
            var result = Site.Admin().Handler("/GwDiverter.ashx", "action", "loadGwDiverter");
            string table = result.GetProperty("Message").GetProperty("Table").GetString();
            // Each row shows ID, name and content, followed by edit and delete controls tagged
            // with the diverter ID.
            Assert.Contains("<tr><td>601</td><td>列表策略</td><td>列表内容</td>", table);
            Assert.Contains("class=\"action-edit\" data-id=\"601\"", table);
            Assert.Contains("class=\"action-delete\" data-id=\"601\"", table);
        }

        [Fact]
        public void HandlerDeletesDiverterAndItems()
        {
            var result = Site.Admin().Handler("/GwDiverter.ashx", "action", "delete", "did", "602");
            Assert.True(result.GetProperty("OK").GetBoolean());
            // Deleting a diverter also removes its items.
            Assert.Equal("0", Db.Scalar("select count(*) from gw_diverter_item where diverterid=602"));
            result = Site.Admin().Handler("/GwDiverter.ashx", "action", "delete", "did", "602");
            // A second delete of the same ID finds nothing and reports failure.
            Assert.Equal("删除失败！", result.GetProperty("Message").GetString());
        }

        [Theory]
        [InlineData("?action=add")]
        [InlineData("")]
        public void AddPageOffersActiveChannelsAndProvinces(string query)
        {
            // Both ?action=add and no query string show the add form.
            string html = Site.Admin().GetHtml("/GwDiverterUpdate.aspx" + query);
            Assert.Contains("添加导流策略", html);
            Assert.Contains("<option value=\"1003\">1003-电信SMGP通道</option>", html);
            // Channel 1004 must not be offered on this form, although the route page lists it.
            Assert.DoesNotContain("1004-", html);
            Assert.Contains("value=\"上海\" name=\"provinceData\"", html);
        }

        [Fact]
        public void EditPageShowsItems()
        {
            string html = Site.Admin().GetHtml("/GwDiverterUpdate.aspx?action=edit&DiverterID=603");
            Assert.Contains("value=\"编辑策略\"", html);
            Assert.Contains("<td>退订</td>", html);
            Assert.Contains("<td>广东,上海</td>", html);
            Assert.Contains("<option value=\"1002\" selected>1002-联通SGIP通道</option>", html);
            // The items are also embedded as HTML-encoded JSON; province lists appear as escaped
            // JSON strings within that JSON.
            Assert.Contains("&quot;CMOPID&quot;:1002", html);
            Assert.Contains("[\\&quot;广东\\&quot;,\\&quot;上海\\&quot;]", html);
        }

        [Fact]
        public void CodeAddFormAndAdd()
        {
            Site site = Site.Admin();
            Assert.Contains("value=\"addDeal\"", site.GetHtml(Codes));
            // Report-code forms answer with script, so success is judged by the alert text and
            // then by the stored row.
            var text = Site.Text(site.Post(Codes, "action", "addDeal", "OldCode", "A601", "NewCode", "DELIVRD", "Remark", "r"));
            Assert.Contains("alert('添加成功！')", text);
            Assert.Equal("1", Rpt("oldcode='A601' and newcode='DELIVRD'"));
        }

        [Fact]
        public void CodeListLinksAddedCodesAndDeletesSelected()
        {
            Site site = Site.Admin();
            foreach (string code in new[] { "L:601", "L:602" })
            {
                // After each add the script sends the browser back to the code list page.
                Assert.Contains("location.href='GwRptCode.aspx'", Site.Text(site.Post(Codes, "action", "addDeal", "OldCode", code, "NewCode", "DELIVRD", "Remark", "")));
            }
            string html = site.GetHtml("/GwRptCode.aspx");
            Assert.Contains("<input type=\"checkbox\" name=\"OldCode\" value=\"L:602\" />", html);
            // The old code is URL-encoded in links ("L:601" becomes "L%3a601") and "&" in the href
            // is written as "&amp;".
            Assert.Contains("href=\"GwRptCodeUpdate.aspx?action=edit&amp;OldCode=L%3a601\">修改</a>", html);
            Assert.Contains("href=\"GwRptCodeUpdate.aspx?action=del&amp;OldCode=L%3a602\"", html);
            // delSelect takes several OldCode fields in one post.
            Assert.Contains("alert('删除成功！')", Site.Text(site.Post(Codes, "action", "delSelect", "OldCode", "L:601", "OldCode", "L:602")));
            Assert.Equal("0", Rpt("oldcode like 'L:60%'"));
        }

        [Theory]
        [InlineData("AB", "DELIVRD")]
        [InlineData("AB602", "DE")]
        public void ShortCodesAreRefused(string oldCode, string newCode)
        {
            var text = Site.Text(Site.Admin().Post(Codes, "action", "addDeal", "OldCode", oldCode, "NewCode", newCode, "Remark", ""));
            // Both the old and the new code must have at least three characters: "AB" and "DE"
            // each have two.
            Assert.Contains("alert('新旧代码不能少于3位！')", text);
            Assert.Equal("0", Rpt("oldcode='" + oldCode + "'"));
        }

        [Fact]
        public void CodeEditAndSave()
        {
            Site site = Site.Admin();
            string html = site.GetHtml(Codes + "?action=edit&OldCode=E601");
            Assert.Contains("value=\"editDeal\"", html);
            // The edit form carries the old code in a field capped at 50 characters.
            Assert.Contains("name=\"OldCode\" id=\"OldCode\" maxlength=\"50\" value=\"E601\"", html);
            var text = Site.Text(site.Post(Codes, "action", "editDeal", "OldCode", "E601", "NewCode", "NEW", "Remark", "r"));
            Assert.Contains("alert('修改成功！')", text);
            Assert.Equal("1", Rpt("oldcode='E601' and newcode='NEW'"));
        }

        [Theory]
        [InlineData("del", "D601", "删除成功！")]
        [InlineData("delSelect", "S601,S602", "删除成功！")]
        [InlineData("del", "NONE", "删除失败！")]
        public void CodesDelete(string action, string codes, string answer)
        {
            Assert.Contains("alert('" + answer + "')", Site.Admin().GetHtml(Codes + "?action=" + action + "&OldCode=" + codes));
            // "S601,S602" becomes ('S601','S602'). Deleting the unknown NONE reports failure and
            // leaves no such row either way.
            Assert.Equal("0", Rpt("oldcode in ('" + codes.Replace(",", "','") + "')"));
        }

        [Theory]
        [InlineData("/GwDiverter.aspx")]
        [InlineData("/GwRptCode.aspx")]
        [InlineData("/GwDiverterUpdate.aspx?action=add")]
        [InlineData("/GwDiverterUpdate.aspx?action=edit&DiverterID=603")]
        [InlineData(Codes)]
        [InlineData(Codes + "?action=edit&OldCode=E601")]
        [InlineData(Codes + "?action=del&OldCode=S601")]
        public void PagesNeedTheirRights(string path)
        {
            // An anonymous visitor is redirected to the session page.
            Assert.Equal("/Session.aspx", new Site().Get(path).Headers.Location.OriginalString);
            Site clerk = new Site();
            clerk.Login("clerk", "clerk123");
            var response = clerk.Get(path);
            // A logged-in clerk without the right gets a 302 to the index page instead of the
            // content.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/web/Index.aspx", response.Headers.Location.OriginalString);
        }

        [Fact]
        public void HandlerNeedsItsRight()
        {
            Site clerk = new Site();
            clerk.Login("clerk", "clerk123");
            var result = clerk.Handler("/GwDiverter.ashx", "action", "delete", "did", "601");
            // The handler refuses in JSON with the right number 106, and the diverter row
            // survives.
            Assert.Equal("您没有此操作的权限(106)！", result.GetProperty("Message").GetString());
            Assert.Equal("1", Db.Scalar("select count(*) from gw_diverter where diverterid=601"));
        }
    }
}
