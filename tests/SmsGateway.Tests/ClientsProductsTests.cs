/*
 * Drives the client and product handlers over HTTP, mostly as an admin session, and checks both
 * the JSON replies and the rows they leave in the database. Replies carry an OK flag and a Message
 * payload; Ok asserts the flag and unwraps the payload, and Text reads one field of it as a
 * string. Multi sends multipart forms when a file upload is needed, and Row reads a single value
 * by SQL to confirm what was stored. The tests depend on seeded rows such as client c_list with
 * account 980301 and products 201 to 204.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace SmsGateway.Tests
{
    public class ClientsProductsTests
    {
        const string C = "/clientHandler.ashx", P = "/web/handler/GwProductHandler.ashx";
        readonly Site admin = Site.Admin();

        /// <summary>
        /// The whole reply is the assertion message, so a failed call shows the handler's error
        /// text.
        /// </summary>
        static JsonElement Ok(JsonElement r)
        {
            Assert.True(r.GetProperty("OK").GetBoolean(), r.ToString());
            return r.GetProperty("Message");
        }

        static string Text(JsonElement r, string name)
        {
            return Ok(r).GetProperty(name).ToString();
        }

        /// <summary>
        /// Fields alternate name, value: ("action", "save", "clientID", "x") becomes two form
        /// parts. When a file name is given a three-byte dummy body is attached under the part name
        /// "file".
        /// </summary>
        JsonElement Multi(string path, string file, params string[] f)
        {
            var c = new MultipartFormDataContent();
            for (int i = 0; i < f.Length; i += 2)
            {
                c.Add(new StringContent(f[i + 1]), f[i]);
            }
            if (file != null)
            {
                c.Add(new ByteArrayContent(new byte[3]), "file", file);
            }
            return JsonDocument.Parse(Site.Text(admin.PostContent(path, c))).RootElement;
        }

        static string Row(string sql)
        {
            return Db.Scalar(sql);
        }

        [Fact]
        public void ClientPageList()
        {
            // Every filter is set at once, and exactly one seeded row matches all of them; the
            // listed row must include a login link carrying its account and password.
            var m = Ok(admin.Handler(C, "action", "loadGwClientPageList", "ClientID", "c_list", "Company", "星河", "ClientName", "李", "Telephone", "139", "Agent", "代理甲"));
            Assert.Equal(1, m.GetProperty("TotalCount").GetInt32());
            Assert.Contains("http://127.0.0.1:8081/Attachedlogin.aspx?action=Attachedlogin&account=c_list&password=pw1234", m.GetProperty("TableList").GetString());
            // An agent value no client has yields a total of 0, showing the agent filter is
            // applied.
            Assert.Equal("0", Text(admin.Handler(C, "action", "loadGwClientPageList", "Agent", "无"), "TotalCount"));
        }

        [Fact]
        public void ClientAllPageList()
        {
            var m = Ok(admin.Handler(C, "action", "loadGwClientAllPageList", "pageIndex", "2", "pageSize", "2"));
            // Splitting on the checkbox markup gives one more piece than there are checkboxes, so
            // 3 pieces means page 2 of size 2 holds two rows.
            Assert.Equal(3, m.GetProperty("TableList").GetString().Split("type=\"checkbox\"").Length);
            // Stored text is HTML-encoded in the table, so "&" appears as "&amp;".
            Assert.Contains("<td>甲&amp;乙</td>", Text(admin.Handler(C, "action", "loadGwClientAllPageList", "pageSize", "100"), "TableList"));
        }

        [Fact]
        public void SaveClient()
        {
            Assert.Equal("创建账户成功！", Ok(admin.Handler(C, "action", "save", "clientID", "c_new1", "password", "abc123", "company", "新公司", "clientName", "王&五")).GetString());
            // The concatenation checks three things at once: the company, a parent ID equal to the
            // logged-in admin user, and an account equal to the client ID.
            Assert.Equal("新公司|admin|c_new1", Row("select company || '|' || parentid || '|' || account from gw_client where clientid='c_new1'"));
            Assert.Contains("<td>王&amp;五</td>", Text(admin.Handler(C, "action", "loadGwClientPageList", "ClientName", "王&五"), "TableList"));
        }

        [Theory]
        [InlineData("c_new2", "c_new2")]
        [InlineData("星河/c_new3", "c_new3")]
        public void SaveWithCertificate(string id, string file)
        {
            // With a slash in the ID, the uploaded file name uses only the part after the slash:
            // "星河/c_new3" gives "/UploadFile/c_new3-".
            Ok(Multi(C, "id.jpg", "action", "save", "clientID", id, "password", "abc123"));
            string path = Row("select certificate_path from gw_client_certification where client_id='" + id + "'");
            Assert.Contains("/UploadFile/" + file + "-", path);
            // The stored path must point at a file that actually exists on disk.
            Assert.True(File.Exists(path));
        }

        [Theory]
        [InlineData("", "abc123", "客户账号不能为空")]
        [InlineData("c_bad", "a!b", "客户密码不能为空")]
        [InlineData("c_list", "abc123", "客户账号已经存在")]
        public void SaveRefuses(string id, string password, string message)
        {
            // StartsWith is used because the refusal text may carry more after the fixed prefix. A
            // password containing "!" is refused with the same message as an empty one.
            Assert.StartsWith(message, Multi(C, null, "action", "save", "clientID", id, "password", password).GetProperty("Message").GetString());
        }

        [Fact]
        public void UpdateClient()
        {
            Ok(admin.Handler(C, "action", "update", "id", Row("select id from gw_client where clientid='c_upd'"), "clientID", "c_upd", "password", "new123",
                "clientName", "新人", "telephone", "139", "permissionData", "a,b"));
            // The comma-separated permission list "a,b" is stored as the JSON array ["a","b"].
            Assert.Equal("new123新人[\"a\",\"b\"]", Row("select password || clientname || permissiondata from gw_client where clientid='c_upd'"));
        }

        [Theory]
        [InlineData("c_del", true, "0")]
        [InlineData("c_list", false, "1")]
        public void DeleteClientUnlessSpAccounts(string id, bool ok, string left)
        {
            var r = admin.Handler(C, "action", "delete", "clientID", id);
            Assert.Equal(ok, r.GetProperty("OK").GetBoolean());
            // c_list owns an account, so its delete is refused and its row count stays at 1.
            Assert.StartsWith(ok ? "删除客户" : "你删除的客户下有账号", r.GetProperty("Message").GetString());
            Assert.Equal(left, Row("select count(*) from gw_client where clientid='" + id + "'"));
        }

        [Fact]
        public void GetClient()
        {
            Assert.Equal("星河公司", Text(admin.Handler(C, "action", "get", "clientID", "c_list"), "Company"));
        }

        [Theory]
        [InlineData("White")]
        [InlineData("Black")]
        public void WhiteAndBlackLists(string list)
        {
            // The action name is built from the list name, so the same test covers
            // updateWhite/getWhite and updateBlack/getBlack.
            Ok(admin.Handler(C, "action", "update" + list, "clientID", "c_wb", "mobileData", list + "139"));
            Assert.Equal(list + "139", Ok(admin.Handler(C, "action", "get" + list, "clientID", "c_wb")).GetString());
        }

        [Fact]
        public void ClientSpList()
        {
            var r = admin.Handler(C, "action", "clientSpList", "clientID", "c_list");
            // Each account option is labelled client ID, hyphen, account ID.
            Assert.Contains("<option value=\"980301\">c_list-980301</option>", Text(r, "GwspInfo"));
            Assert.Equal("李四", Ok(r).GetProperty("GwClientInfo").GetProperty("ClientName").GetString());
        }

        [Fact]
        public void SaveClientProductOnce()
        {
            // Saving the same product for the same client twice must not leave a second link row.
            for (int i = 0; i < 2; i++)
            {
                Ok(admin.Handler(C, "action", "saveClientProduct", "product_id", "201", "idArray", "[\"c_cp\"]"));
            }
            // After both saves a single link ID remains for c_cp, equal to the current counter
            // value kept in sys_xh under GW_CLIENT_PRODUCT.
            Assert.Equal(Row("select xhvalue from sys_xh where xhid='GW_CLIENT_PRODUCT'"), Row("select string_agg(client_product_id, ',') from gw_client_product where client_id='c_cp'"));
        }

        [Theory]
        [InlineData("admin", "admin123", true)]
        [InlineData("clerk", "clerk123", false)]
        public void ProductListLinksByRight(string user, string password, bool links)
        {
            Site site = new Site();
            site.Login(user, password);
            // Both users see the same filtered row; only the edit and delete links depend on the
            // user's rights.
            var m = Ok(site.Handler(P, "action", "LoadGwProductPageList", "name", "甲", "classes", "1", "is_default", "0", "op_group_id", "1"));
            string s = m.GetProperty("str").GetString();
            Assert.Equal(1, m.GetProperty("totalCount").GetInt32());
            // Class, group and protocol codes must be rendered as their display names.
            foreach (string t in new[] { "<td>产品</td>", ">短信产品<", ">移动通道组<", ">CMPP2.0协议<" })
            {
                Assert.Contains(t, s);
            }
            Assert.Equal(links, s.Contains("action-modal-edit"));
            Assert.Equal(links, s.Contains("action-delete"));
        }

        [Fact]
        public void GetProduct()
        {
            // A product's path lists its ancestors from the root and ends with its own ID.
            Assert.Equal("0,1,201", Text(admin.Handler(P, "action", "getGwProduct", "id", "201"), "path"));
        }

        [Fact]
        public void AddProductUnderParent()
        {
            Assert.Equal("产品A添加成功！", Ok(admin.Handler(P, "action", "add", "name", "A", "classes", "1", "parent_id", "1", "sort", "5")).GetString());
            string[] row = Row("select id || '|' || path from gw_product where name='A'").Split('|');
            // The new product's path is its parent's path plus its own ID: if the new ID is 210,
            // the path is "0,1,210".
            Assert.Equal("0,1," + row[0], row[1]);
        }

        [Fact]
        public void AddProductIcon()
        {
            Ok(Multi(P, "i.png", "action", "add", "name", "B"));
            string icon = Row("select icon from gw_product where name='B'");
            Assert.StartsWith("/static/images/productIcon/", icon);
            // The stored icon is a site-relative URL, so the file is looked up under the SITE_DIR
            // environment variable.
            Assert.True(File.Exists(Environment.GetEnvironmentVariable("SITE_DIR") + icon));
        }

        [Theory]
        [InlineData("", "", null, "请输入产品名称")]
        [InlineData("C", "1a", null, "序号必须为数字")]
        [InlineData("产品甲", "", null, "产品名称已经存在")]
        [InlineData("D", "", "a.txt", "非图片文件")]
        public void AddProductRefuses(string name, string sort, string file, string message)
        {
            // Covers an empty name, a non-numeric sort value, a duplicate name and a non-image
            // upload, in that order.
            Assert.StartsWith(message, Multi(P, file, "action", "add", "name", name, "sort", sort).GetProperty("Message").GetString());
        }

        [Fact]
        public void UpdateProduct()
        {
            Ok(admin.Handler(P, "action", "update", "id", "202", "name", "乙改", "classes", "1", "parent_id", "1", "sort", "7", "icon", "/x.png", "remark", "备&注"));
            // Expected value is name "乙改", path "0,1,202", sort "7" and icon "/x.png" joined
            // together, so re-parenting under 1 rebuilt the path.
            Assert.Equal("乙改0,1,2027/x.png", Row("select name || path || sort || icon from gw_product where id='202'"));
            Assert.Contains("<td>备&amp;注</td>", Text(admin.Handler(P, "action", "LoadGwProductPageList", "name", "乙改"), "str"));
        }

        [Fact]
        public void UpdateIsEnable()
        {
            Ok(admin.Handler(P, "action", "updateIs_enable", "productId", "203", "is_enable", "1"));
            Assert.Equal("1", Row("select is_enable from gw_product where id='203'"));
        }

        [Fact]
        public void DeleteProduct()
        {
            Assert.Equal("产品204删除成功！", Ok(admin.Handler(P, "action", "delete", "productId", "204")).GetString());
            Assert.Equal("0", Row("select count(*) from gw_product where id='204'"));
        }

        [Fact]
        public void GwspDetailedMcText()
        {
            var m = Ok(admin.Handler(P, "action", "getGwspDetailed", "spID", "980301"));
            // The account's rate limits are rendered as readable text, one "count/period;" entry
            // per limit.
            Assert.Equal("5条/5分钟;30条/半小时;", m.GetProperty("mcString").GetString());
            Assert.Equal("c_list", m.GetProperty("gwsp").GetProperty("ClientID").GetString());
        }
    }
}
