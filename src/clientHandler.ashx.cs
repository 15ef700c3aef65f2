/*
 * Handles admin requests for client accounts, dispatched on the "action" parameter. List actions
 * return HTML table rows or select options as strings, together with a total count, for the page
 * to insert as they are. Write actions check the form fields, build model objects and pass them to
 * the DAO fields. The DAO fields are created once per handler instance, while the list and option
 * methods also open their own DAOs in using blocks. Save can also store one uploaded certificate
 * image and record it before the client row is added.
 */
using System;
using System.Web.SessionState;
using System.Web;
using System.Collections.Generic;
using Model;
using System.Configuration;
using System.IO;
using Dao;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Text;

public class GwClientHandler : PageHandler<SysUser>
{
    /// <summary>
    /// Per-instance DAOs shared by the single-record and write actions.
    /// </summary>
    private GwClientDao _Dao = new GwClientDao();
    private GwClientProductDao gwClientProductDao = new GwClientProductDao();
    private SysXhDao sysXhDao = new SysXhDao();
    private GwSpDao _GwSpDao = new GwSpDao();

    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        // An unknown or missing action ends in the exception in the default branch, not in an
        // error result.
        string actionName = context.GetString("action");
        switch (actionName)
        {
            case "clientSpList":
                return GetGwspList(context);
            case "loadGwClientPageList":
                return LoadGwClientPageList(context);
            case "loadGwClientAllPageList":
                return LoadGwClientAllPageList(context);
            case "saveClientProduct":
                return SaveClientProduct(context);
            case "save":
                return Save(context);
            case "delete":
                return Delete(context);
            case "update":
                return Update(context);
            case "get":
                return Get(context);
            case "getWhite":
                return GetWhite(context);
            case "getBlack":
                return GetBlack(context);
            case "updateWhite":
                return UpdateWhite(context);
            case "updateBlack":
                return UpdateBlack(context);
            default: throw new Exception("Invalid Action=" + actionName);
        }
    }

    /// <summary>
    /// Builds one page of filtered client rows with an eight-cell layout; the DAO fills totalCount
    /// through the ref argument so the page can draw its pager.
    /// </summary>
    private JsonPageResult LoadGwClientPageList(PageContext<SysUser> context)
    {
        string clientId = context.GetString("ClientID");
        string company = context.GetString("Company");
        string clientName = context.GetString("ClientName");
        string telephone = context.GetString("Telephone");
        // Missing paging values default to page 1 with 20 rows per page.
        int pageIndex = context.GetInt("pageIndex", 1);
        string Agent = context.GetString("Agent");
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        // Server address and port come from appSettings and only shape the login links below.
        string serviceIp = ConfigurationManager.AppSettings["serverIp"];
        string clientPort = ConfigurationManager.AppSettings["clientPort"];

        string html = "";
        using (GwClientDao dao = new GwClientDao())
        {
            List<Model.GwClient> list = dao.LoadInfoList(ref totalCount, pageIndex, pageSize, clientId, company, clientName, telephone, Agent);
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Only Certification_Status 1 shows as certified; any other value, including
                    // 0, shows as uncertified.
                    string statusName = "未认证";
                    if (item.Certification_Status == 1)
                    {
                        statusName = "已认证";
                    }
                    // Text fields are HTML-encoded before they are concatenated into the markup;
                    // the amount is appended as it is with a currency suffix.
                    html += "<tr ><td>" + HttpUtility.HtmlEncode(item.ClientID) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Company) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.ClientName) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Telephone) + "</td>"
                          + "<td>" + item.Top_up_Amount_Total + "元</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Agent) + "</td>"
                          + "<td>" + statusName + "</td>"
                          ;
                    html += "<td>";

                    // The login link carries the account and password as URL-encoded query values,
                    // e.g. account "a b" becomes "a+b".
                    string url = "http://" + serviceIp + ":" + clientPort + "/Attachedlogin.aspx?action=Attachedlogin&account=" + HttpUtility.UrlEncode(item.Account) + "&password=" + HttpUtility.UrlEncode(item.Password);

                    // Each action link carries the HTML-attribute-encoded ClientID in data-id,
                    // which the page's button classes use to tell rows apart.
                    html += string.Format("<a class=\"action-modal-login btn btn-success btn-xs \" href=\"{0}\" data-id=\"{1}\" target=\"_blank\">", url, HttpUtility.HtmlAttributeEncode(item.ClientID));
                    html += "&nbsp;登录</a>&nbsp;";
                    html += string.Format("<a class=\"action-modal-edit btn btn-xs btn-primary\" href=\"javascript:;\" data-id=\"{0}\">", HttpUtility.HtmlAttributeEncode(item.ClientID));
                    html += "编辑";
                    html += "</a>&nbsp;";
                    html += string.Format("<a class=\"action-modal-white btn btn-xs btn-primary\" href=\"javascript:;\" data-id=\"{0}\">", HttpUtility.HtmlAttributeEncode(item.ClientID));
                    html += "白名单";
                    html += "</a>&nbsp;";
                    html += string.Format("<a class=\"action-modal-black btn btn-xs btn-primary\" href=\"javascript:;\" data-id=\"{0}\">", HttpUtility.HtmlAttributeEncode(item.ClientID));
                    html += "黑名单";
                    html += "</a>&nbsp;";
                    html += string.Format("<a class=\"action-delete btn btn-xs btn-default\" href=\"javascript:;\" data-id=\"{0}\">", HttpUtility.HtmlAttributeEncode(item.ClientID));
                    html += "删除";
                    html += "</a>";
                    html += "</td>"
                         + "</tr>";
                }
            }
            else
            {
                // A null or empty list gives one placeholder row spanning all eight columns.
                html += "<tr><td colspan=\"8\">暂无信息</td></tr>";
            }
        }
        return new JsonPageResult(true, new { TableList = html, TotalCount = totalCount });
    }

    /// <summary>
    /// Same table as the filtered list but with no filters and no action cell; a leading checkbox
    /// per row holds the client ID for bulk selection.
    /// </summary>
    private JsonPageResult LoadGwClientAllPageList(PageContext<SysUser> context)
    {
        int pageIndex = context.GetInt("pageIndex", 1);
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        string serviceIp = ConfigurationManager.AppSettings["serverIp"];
        string clientPort = ConfigurationManager.AppSettings["clientPort"];

        string html = "";
        using (GwClientDao dao = new GwClientDao())
        {
            // Passing null for every filter asks the DAO for all clients, paged.
            List<Model.GwClient> list = dao.LoadInfoList(ref totalCount, pageIndex, pageSize, null, null, null, null, null);
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    string statusName = "未认证";
                    if (item.Certification_Status == 1)
                    {
                        statusName = "已认证";
                    }
                    html += "<tr><td  rowspan=\"1\" ><input type=\"checkbox\"name=\"checkbox\" value=\"" + HttpUtility.HtmlAttributeEncode(item.ClientID) + "\"/></td>";
                    html += "<td>" + HttpUtility.HtmlEncode(item.ClientID) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Company) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.ClientName) + "</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Telephone) + "</td>"
                          + "<td>" + item.Top_up_Amount_Total + "元</td>"
                          + "<td>" + HttpUtility.HtmlEncode(item.Agent) + "</td>"
                          + "<td>" + statusName + "</td>"
                          ;

                    html += "</tr>";
                }
            }
            else
            {
                html += "<tr><td colspan=\"8\">暂无信息</td></tr>";
            }
        }
        return new JsonPageResult(true, new { TableList = html, TotalCount = totalCount });
    }

    /// <summary>
    /// Assigns one product to many clients at once; a pair that already exists is skipped rather
    /// than duplicated.
    /// </summary>
    private JsonPageResult SaveClientProduct(PageContext<SysUser> context)
    {
        string product_id = context.GetString("product_id");
        if (string.IsNullOrEmpty(product_id))
        {
            throw new ArgumentException("请选择要分配的产品！");
        }
        // idArray is expected to be a JSON string array of client IDs, e.g. ["c1","c2"] loops
        // twice.
        string[] ClientArray = JsonConvert.DeserializeObject<string[]>(context.GetString("idArray"));

        for (int i = 0; i < ClientArray.Length; i++)
        {
            string clientId = ClientArray[i];
            if (!gwClientProductDao.IsClientProductExists(clientId, product_id))
            {
                GwClientProduct model = new GwClientProduct();
                // Each new link row takes its key from the sequence named "GW_CLIENT_PRODUCT", one
                // call per inserted row.
                string xhs = sysXhDao.getXh("GW_CLIENT_PRODUCT");

                model.client_product_id = xhs;
                model.client_id = clientId;
                model.product_id = product_id;
                // New assignments start with activate_status 0.
                model.activate_status = 0;

                gwClientProductDao.Add(model);
            }
        }
        return new JsonPageResult(true, "确定分配账户产品成功！");
    }

    /// <summary>
    /// Returns the client record and option markup for that client's accounts; an empty account
    /// list leaves the markup empty.
    /// </summary>
    private JsonPageResult GetGwspList(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        GwClient info = new GwClientDao().Get(ClientId);
        StringBuilder html = new StringBuilder();

        using (GwSpDao dao = new GwSpDao())
        {
            List<Model.GwSp> list = dao.LoadSpList(ClientId);
            if (list.Count != 0)
            {
                // A placeholder option with value 0 comes first and is marked selected.
                html.AppendFormat("<option value=\"{0}\" selected>{1}</option>", 0, "请选择账号");
                foreach (var item in list)
                {
                    // The account with SpID "980001" is also marked selected; in a single-select
                    // box the later selected option wins, so it replaces the placeholder when
                    // present.
                    if ("980001" == item.SpID)
                    {
                        html.AppendFormat("<option value=\"{0}\" selected>{1}-{2}</option>", item.SpID, item.ClientID, item.SpID);
                    }
                    else
                    {
                        html.AppendFormat("<option value=\"{0}\">{1}-{2}</option>", item.SpID, item.ClientID, item.SpID);
                    }
                }
            }

        }
        // The client record is looked up before the account list and returned even if no accounts
        // exist.
        return new JsonPageResult(true, new { GwspInfo = html.ToString(), GwClientInfo = info }); ;
    }

    /// <summary>
    /// Passes the raw mobileData text straight to the DAO; any parsing or checks happen there.
    /// </summary>
    private JsonPageResult UpdateWhite(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        string mobileData = context.GetString("mobileData");
        _Dao.UpdateWhiteList(ClientId, mobileData);
        return new JsonPageResult(true, "客户白名单保存成功！");
    }
    private JsonPageResult UpdateBlack(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        string mobileData = context.GetString("mobileData");

        _Dao.UpdateBlackList(ClientId, mobileData);
        return new JsonPageResult(true, "客户黑名单保存成功！");
    }

    private JsonPageResult GetWhite(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        return new JsonPageResult(true, _Dao.GetWhiteList(ClientId));
    }


    private JsonPageResult GetBlack(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        return new JsonPageResult(true, _Dao.GetBlackList(ClientId));
    }
    private JsonPageResult Get(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        return new JsonPageResult(true, _Dao.Get(ClientId));
    }
    /// <summary>
    /// Deletion is refused while the client still has accounts counted by the account DAO, so that
    /// check must stay before the delete call.
    /// </summary>
    private JsonPageResult Delete(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        if (string.IsNullOrEmpty(ClientId))
        {
            throw new ArgumentException("你的账号信息获取失败！");
        }
        if (_GwSpDao.ClientCount(ClientId) > 0)   //是否有在正在使用的子帐号
        {
            throw new ArgumentException("你删除的客户下有账号正在使用,请先删除此客户下正在使用的账号！");
        }
        _Dao.Delete(ClientId);
        return new JsonPageResult(true, "删除客户资料成功！");
    }
    /// <summary>
    /// Edits an existing client by numeric id; int.Parse throws on a missing or non-numeric id
    /// before any field is checked.
    /// </summary>
    private JsonPageResult Update(PageContext<SysUser> context)
    {
        int Id = int.Parse(context.GetString("id"));
        string ClientId = context.GetString("clientID");
        string password = context.GetString("password");
        string clientName = context.GetString("clientName");

        string address = context.GetString("address");
        string telephone = context.GetString("telephone");
        string remark = context.GetString("remark");
        string agent = context.GetString("agent");
        // The comma list becomes a JSON array, e.g. "a,b" gives ["a","b"]; this runs before the
        // checks below.
        string streamListData = JsonConvert.SerializeObject(context.GetString("permissionData").Split(','));

        if (string.IsNullOrEmpty(ClientId))
        {
            throw new ArgumentException("客户账号不能为空，且必须为公司名称！");
        }
        // Passwords must be 4 to 10 ASCII letters or digits: "abc1" passes, while "abc" and
        // "abc_12" fail.
        if (string.IsNullOrEmpty(password) || !Regex.IsMatch(password, "^[a-zA-Z0-9]{4,10}$"))
        {
            throw new ArgumentException("客户密码不能为空，且必须为4-10位英文或数字字符组合！");
        }
        // Unlike Save, Update requires both contact name and telephone.
        if (string.IsNullOrEmpty(clientName) || string.IsNullOrEmpty(telephone))
        {
            throw new ArgumentException("联系人/联系电话，不能为空！");
        }

        GwClient info = new GwClient();
        info.Id = Id;
        info.ClientID = ClientId;
        info.Password = password;
        info.ClientName = clientName;
        info.Address = address;
        info.Remark = remark;
        info.Telephone = telephone;
        info.Agent = agent;
        info.PermissionData = streamListData;

        _Dao.Update(info);
        return new JsonPageResult(true, "修改客户资料成功！");
    }
    /// <summary>
    /// Creates a client after the ID and password checks and a duplicate-ID check; an optional
    /// first uploaded image is saved and recorded as a certification before the client row is
    /// added.
    /// </summary>
    private JsonPageResult Save(PageContext<SysUser> context)
    {
        string ClientId = context.GetString("clientID");
        string password = context.GetString("password");
        string address = context.GetString("address");
        string telephone = context.GetString("telephone");
        string remark = context.GetString("remark");
        string agent = context.GetString("agent");
        string company = context.GetString("company");
        string clientName = context.GetString("clientName");
        string streamListData = JsonConvert.SerializeObject(context.GetString("permissionData").Split(','));

        if (string.IsNullOrEmpty(ClientId))
        {
            throw new ArgumentException("客户账号不能为空，且必须为公司名称！");
        }
        if (string.IsNullOrEmpty(password) || !Regex.IsMatch(password, "^[a-zA-Z0-9]{4,10}$"))
        {
            throw new ArgumentException("客户密码不能为空，且必须为4-10位英文或数字字符组合！");
        }
        // The duplicate check runs before any file is written, so a taken ID leaves no upload
        // behind.
        if (_Dao.IsIDExists(ClientId))
        {
            throw new ArgumentException("客户账号已经存在！");
        }

        //获取需要上传的文件，上传身份证 息
        HttpFileCollection files = HttpContext.Current.Request.Files;
        // Only the first file is read; a file whose extension is not jpg, jpeg, gif or png is
        // ignored and the client is still created.
        if (files.Count > 0)
        {
            //文件名
            string fileName = files[0].FileName;
            //文件后缀
            string fileExtension = Path.GetExtension(fileName);
            //文件后缀须为图片格式
            if ((fileExtension.ToLower() == ".jpg" || fileExtension.ToLower() == ".jpeg" || fileExtension.ToLower() == ".gif" || fileExtension.ToLower() == ".png"))
            {
                // Path.GetFileName keeps only the last path segment of the client ID, so
                // separators in the ID cannot steer the file into another folder; e.g. "acme"
                // gives "acme-<timestamp>.png".
                string uploadFileName = Path.GetFileName(ClientId) + "-" + DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;

                //生成新的文件名称
                string newUploadFilePath = "/UploadFile/" + uploadFileName;
                //使用绝对路径
                string uploadFilePath = AppDomain.CurrentDomain.BaseDirectory + newUploadFilePath;
                //进行原始文件保存操作
                files[0].SaveAs(uploadFilePath);
                // The image is already on disk before this insert; if the insert throws, a failure
                // result is returned and the client row is never added.
                try
                {
                    GwClientCertification certification = new GwClientCertification();
                    certification.Client_ID = ClientId;
                    // The stored certificate path is the absolute disk path, not the site-relative
                    // "/UploadFile/" path.
                    certification.Certificate_Path = uploadFilePath;
                    certification.Client_Classes = 0;
                    // Certificates created here are recorded with audit status 1 and the
                    // operator's ID as reviewer.
                    certification.Audit_Status = 1;
                    certification.Certification_Time = System.DateTime.Now;
                    certification.Operator = context.OperatorID;
                    certification.Upload_Time = System.DateTime.Now;
                    certification.Remark = "管理后台操作创建";
                    GwClientCertificationDao dao = new GwClientCertificationDao();
                    dao.Insert(certification);
                }
                catch (Exception msg)
                {
                    return new JsonPageResult(false, "上传图片处理异常：" + msg.Message);
                }
            }
        }

        GwClient info = new GwClient();
        info.ClientID = ClientId;
        info.Password = password;
        info.ClientName = clientName;
        info.Address = address;
        info.Remark = remark;
        info.Telephone = telephone;
        info.Agent = agent;
        info.PermissionData = streamListData;
        info.ParentId = context.OperatorID;
        // The client is marked certified whether or not an image was uploaded.
        info.Certification_Status = 1;
        info.Company = company;

        _Dao.Add(info);

        return new JsonPageResult(true, "创建账户成功！");
    }
}
