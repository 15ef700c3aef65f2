/*
 * Serves the product admin page, picking one operation per request from the "action" value: a
 * paged list rendered as HTML table rows, reading one product, add, update, enable or disable,
 * delete, and SP account details with a readable rate summary. Lookup lists for operators,
 * operator groups, protocol entries and product classes load on first use through properties and
 * stay in fields for the life of the handler instance. The list renderer and the path builder both
 * read those cached lists. Add and Update build a GwProduct from request fields, derive its path
 * from the parent's stored path, validate it, optionally save an uploaded image, and hand it to
 * the DAO. Failures surface as exceptions carrying user-facing messages.
 */
using System;
using Model;
using Dao;
using System.Collections.Generic;
public class GwProductHandler : PageHandler<SysUser>
{
    /// <summary>
    /// Shared DAO used by the single-product read, add, update, status change and delete; the paged
    /// list creates its own instance instead.
    /// </summary>
    GwProductDao _Dao = new GwProductDao();
    /// <summary>
    /// Routes on the "action" parameter; a missing or unknown action falls to the default branch
    /// and throws with the action text included.
    /// </summary>
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        String action = context.GetString("action");
        switch (action)
        {
            case "LoadGwProductPageList"://分页加载模板信息
                return LoadGwProductPageList(context);
            case "getGwProduct":
                return GetGwProduct(context);
            case "delete":
                return Delete(context);
            case "add":
                return Add(context);
            case "update":
                return Update(context);
            case "updateIs_enable":
                return UpdateIs_enable(context);
            case "getGwspDetailed"://获取SP账号详细信息
                return GetGwspDetailed(context);
            default:
                throw new Exception("Invalid Action=" + action);
        }
    }
    /// <summary>
    /// Used only by Add, to draw a new product id through getXh("GW_PRODUCT").
    /// </summary>
    SysXhDao sysXhDao = new SysXhDao();

    /// <summary>
    /// Loads an SP account by "spID" and returns it together with a text summary of the send limits
    /// packed into its McExpression field.
    /// </summary>
    private JsonPageResult GetGwspDetailed(PageContext<SysUser> context)
    {
        string id = context.GetString("spID");
        if (string.IsNullOrEmpty(id))
        {
            throw new ArgumentException("获取SPID错误");
        }
        using (GwSpDao dao = new GwSpDao())
        {
            GwSp gwsp = dao.Get(id);
            // The expression must hold at least nine semicolon-separated integers; fewer entries
            // throw IndexOutOfRangeException and non-numeric ones throw FormatException. Empty
            // entries are dropped before indexing, so ";;5" counts as a single entry.
            string[] sp = gwsp.McExpression.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Position i maps to a fixed time window from 1 minute up to 24 hours, and zero counts
            // are left out. For example "10;0;0;0;100;0;0;0;0" gives "10条/1分钟;100条/1小时;", and all
            // zeros give an empty string.
            string str = (Convert.ToInt32(sp[0]) != 0 ? sp[0] + "条/1分钟;" : "") + (Convert.ToInt32(sp[1]) != 0 ? sp[1] + "条/5分钟;" : "") +
                (Convert.ToInt32(sp[2]) != 0 ? sp[2] + "条/10分钟;" : "") + (Convert.ToInt32(sp[3]) != 0 ? sp[3] + "条/半小时;" : "") +
                (Convert.ToInt32(sp[4]) != 0 ? sp[4] + "条/1小时;" : "") + (Convert.ToInt32(sp[5]) != 0 ? sp[5] + "条/4小时;" : "") +
                (Convert.ToInt32(sp[6]) != 0 ? sp[6] + "条/6小时;" : "") + (Convert.ToInt32(sp[7]) != 0 ? sp[7] + "条/12小时;" : "") +
                (Convert.ToInt32(sp[8]) != 0 ? sp[8] + "条/24小时;" : "");
            return new JsonPageResult(true,new { gwsp = gwsp , mcString = str});
        }
    }
    /// <summary>
    /// Cache fields for the lazy properties below; each stays null until its property is first
    /// read.
    /// </summary>
    List<GwOp> _OpList;
    List<GwOpGroup> _GwOpGroupList;
    List<SysXh> _SysXhList;
    List<GwProduct> _GwProductClassList;
    private List<GwOp> OpList
    {
        get
        {
            // Loads only while the field is null, so a DAO that returns null causes another query
            // on the next read.
            if (_OpList == null)
            {
                using (GwOpDao opDao = new GwOpDao())
                {
                    _OpList = opDao.LoadInfoList();
                }
            }
            return _OpList;
        }
    }
    /// <summary>
    /// Product class entries, used to show parent names in the list and to find a parent's path in
    /// getProductPath.
    /// </summary>
    private List<GwProduct> GwProductClassList
    {
        get
        {
            if (_GwProductClassList == null)
            {
                using (GwProductDao dao = new GwProductDao())
                {
                    _GwProductClassList = dao.getGwProductClassList();
                }
            }
            return _GwProductClassList;
        }
    }
    private List<GwOpGroup> GwOpGroupList
    {
        get
        {
            if (_GwOpGroupList == null)
            {
                using (GwOpGroupDao dao = new GwOpGroupDao())
                {
                    _GwOpGroupList = dao.GetGroupList();
                }
            }
            return _GwOpGroupList;
        }
    }
    private List<SysXh> SysXhList
    {
        get
        {
            if (_SysXhList == null)
            {
                using (SysXhDao dao = new SysXhDao())
                {
                    _SysXhList = dao.GetSysXhList();
                }
            }
            return _SysXhList;
        }
    }

    /// <summary>
    /// Reads filter and paging values (page size defaults to 20, page index to 1), queries one
    /// page, and returns the table-body HTML plus the total row count for the pager.
    /// </summary>
    private JsonPageResult LoadGwProductPageList(PageContext<SysUser> context)
    {
        #region //参数编写
        string name = context.GetString("name");//名称
        string classes = context.GetString("classes");//名称
        string is_default = context.GetString("is_default");//是否默认
        // An operator group of "0" is passed on as an empty string, so "0" behaves like no group
        // filter.
        string op_group_id = context.GetString("op_group_id") == "0" ? "" : context.GetString("op_group_id");//通道令号
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);
        #endregion
        GwProductDao dao = new GwProductDao();
        // totalCount is filled by the DAO through the out parameter and is reported unchanged,
        // even when the page itself is empty.
        var gwProductList = dao.LoadInfoList(name, classes, is_default, op_group_id, pageIndex, pageSize, out totalCount);

        string str = "";
        if (gwProductList != null && gwProductList.Count > 0)
        {
            foreach (var product in gwProductList)
            {
                // Free text fields (name, instructions, remark) are HTML-encoded and the icon path
                // is attribute-encoded before being placed in the markup.
                str += "<tr><td  rowspan=\"1\" ><input type=\"checkbox\"name=\"checkbox\" value=\"" + product.id + "\"/></td><td rowspan=\"1\">" + System.Web.HttpUtility.HtmlEncode(product.name) + "</td>";
                str += "<td>";
                str += string.Format(@"<img src='{0}' />", System.Web.HttpUtility.HtmlAttributeEncode(product.icon));
                str +="</td>";
                str += "<td>" + System.Web.HttpUtility.HtmlEncode(product.instructions) + "</td>";
                str += "<td>" + classesToName(product.classes) + "</td>";
                str += "<td>" + gwProductClassToName(product.parent_id) + "</td>";
                str += "<td>" + isDefaultToName(product.is_default) + "</td>";
                str += "<td>" + GetStatusText(product.is_enable, product.id) + "</td>";
                str += "<td>" + product.sort + "</td>";
                str += "<td>" + opGroupIdToName(product.op_group_id) + "</td>";
                str += "<td>" + apiSpXhIdToName(product.api_sp_xh_id) + "</td>";
                str += "<td>" + product.giving_num + "</td>";
                str += "<td>" + System.Web.HttpUtility.HtmlEncode(product.remark) + "</td>";
                str += "<td rowspan=\"1\" class=\"text-right\">";
                // The edit and delete buttons appear only when the current user holds rights
                // "3023" and "3024" respectively; the cell is still emitted when it ends up empty.
                if (context.HasRight("3023"))
                {
                    str += string.Format(" <a class=\"btn-block btn btn-primary btn-xs action-modal-edit\" data-id=\"{0}\"><i class=\"fa fa-edit\"></i>  编辑</a>", product.id);
                }
                if (context.HasRight("3024"))
                {
                    str += string.Format(" <a class=\"btn-block btn btn-xs btn-default action-delete\"  data-id=\"{0}\"><i class=\"fa fa-trash\"></i> 删除</a>", product.id);
                }
                str += "</td>";
                str += "</tr>";
            }
        }
        else
        {
            // colspan 14 matches the fourteen cells each product row emits, from the checkbox
            // through the action cell.
            str += "<tr><td colspan=\"14\" style=\"padding-left:5px; text-align: center;\">暂无信息</td></tr>";
        }

        return new JsonPageResult(true, new { str = str, totalCount = totalCount });
    }

    /// <summary>
    /// Returns whatever the DAO's find gives for "id", including null when nothing matches.
    /// </summary>
    private JsonPageResult GetGwProduct(PageContext<SysUser> context)
    {
        string id = context.GetString("id");//ID
        var product = _Dao.find(id);
        return new JsonPageResult(true, product);
    }

    //产品级别
    private String classesToName(int classes)
    {
        // Value 0 yields the class label and 1 yields the product label; any other value yields an
        // empty string.
        string classesToName = "";
        switch (classes)
        {
            case 0:
                classesToName = "产品分类";
                break;
            case 1:
                classesToName = "产品";
                break;
        }
        return classesToName;
    }
    //父级产品分类
    public String gwProductClassToName(string gwProductId)
    {
        // A matching class renders as its id with the HTML-encoded name underneath; an unknown
        // parent id renders as the bare id.
        if (GwProductClassList == null)
        {
            return string.Empty;
        }
        GwProduct gwProduct = GwProductClassList.Find(gp => gp.id == gwProductId);
        if (gwProduct != null)
        {
            return string.Format("{0}<div class=\"text-muted\">{1}</div>", gwProduct.id, System.Web.HttpUtility.HtmlEncode(gwProduct.name));
        }
        return string.Format("{0}", gwProductId);
    }
    //是否默认
    private String isDefaultToName(int isDefault)
    {
        string isDefaultToName = "";
        switch (isDefault)
        {
            case 0:
                isDefaultToName = "否";
                break;
            case 1:
                isDefaultToName = "是";
                break;
        }
        return isDefaultToName;
    }
    //是否启用
    private String isEnableToName(int isDefault)
    {
        string isEnableToName = "";
        switch (isDefault)
        {
            case 0:
                isEnableToName = "停用";
                break;
            case 1:
                isEnableToName = "启用";
                break;
        }
        return isEnableToName;
    }
    // 运营商
    public String opGroupIdToName(int opGroupId)
    {
        if (GwOpGroupList == null)
        {
            return string.Empty;
        }
        // Same pattern as the class lookup: a found group shows its id and name, otherwise only
        // the raw id is shown.
        GwOpGroup gwGroup = GwOpGroupList.Find(gp => gp.GroupID == opGroupId);
        if (gwGroup != null)
        {
            return string.Format("{0}<div class=\"text-muted\">{1}</div>", gwGroup.GroupID, gwGroup.GroupName);
        }
        return string.Format("{0}", opGroupId);
    }
    // 产品网管协议
    public String apiSpXhIdToName(string api_sp_xh_id)
    {
        if (SysXhList == null)
        {
            return string.Empty;
        }
        // Matches on xhId; unmatched values are shown as the raw id.
        SysXh sysXh = SysXhList.Find(sx => sx.xhId == api_sp_xh_id);
        if (sysXh != null)
        {
            return string.Format("{0}<div class=\"text-muted\">{1}</div>", sysXh.xhId, sysXh.xhName);
        }
        return string.Format("{0}", api_sp_xh_id);
    }
    //active
    private string GetStatusText(int is_enable, string productId)
    {
        // The data-is_enable attribute carries the opposite of the current state, so a click on
        // the badge asks for the other state. A disabled product (0) offers 1, and any nonzero
        // value is shown as enabled and offers 0.
        if (is_enable == 0)
        {
            return string.Format("<span class=\"action-updateStatus btn btn-xs btn-default\" data-is_enable=\"1\" data-id=\"{0}\">已停用</span>"
                , productId);
        }
        return string.Format("<span class=\"action-updateStatus btn btn-xs  btn-success \" data-is_enable=\"0\" data-id=\"{0}\">已启用</span>"
            , productId);
    }
    //根据父级id生成path路径
    public string getProductPath(string parent_id, string productId)
    {
        string path = "";
        // A missing parent, a parent of "0", or an unavailable class list makes the product a
        // root, and the path becomes "0,<id>".
        if (String.IsNullOrEmpty(parent_id) || parent_id == "0" || GwProductClassList == null)
        {
            path += "0," + productId;
            return path;
        }
        // Only entries in the cached class list can act as parents; an id not found there also
        // falls back to a root path.
        GwProduct parent_class = GwProductClassList.Find(gwProduct => gwProduct.id == parent_id);
        if (parent_class == null)
        {
            path += "0," + productId;
            return path;
        }
        if (parent_class != null)
        {
            // The parent's stored path is extended with this id; for example, parent path "0,12"
            // and id "30" give "0,12,30".
            path += parent_class.path + "," + productId;
            return path;
        }
        return productId;
    }
    // 确定输入的内容是否为数字
    public Boolean IsInt(String input)
    {
        // Start by assuming the string contains a number
        Boolean isNum = true;
        // An empty string passes and returns true, and a null input throws. Char.IsNumber also
        // accepts Unicode numeric characters beyond ASCII 0-9.
        for (Int32 i = 0; i < input.Length; i++)
        {
            if (!Char.IsNumber(input, i))
            {
                // We found a char that isn't a number
                // so set the result to false
                // and break out of the loop
                isNum = false;
                break;
            }
        }
        return isNum;
    }
    private string FormatIpHtml(string p)
    {
        if (String.IsNullOrEmpty(p))
        {
            return string.Empty;
        }
        // Turns a pipe-separated list into HTML line breaks; null or empty input gives an empty
        // string.
        return p.Replace("|", "<br/>");
    }
    /// <summary>
    /// Rebuilds the full product from request fields rather than merging into the stored record.
    /// Integer fields left out of the request become 0.
    /// </summary>
    private JsonPageResult Update(PageContext<SysUser> context)
    {
        GwProduct gwProduct = new GwProduct();
        gwProduct.id = context.GetString("id");//编号
        gwProduct.name = context.GetString("name");//名称
        gwProduct.instructions = context.GetString("instructions");//简介
        gwProduct.classes = context.GetInt("classes",0);//级别
        gwProduct.parent_id = context.GetString("parent_id");//父级id
        // The path is built from the parent's cached path, so only this record's own path is
        // recalculated here.
        gwProduct.path = getProductPath(gwProduct.parent_id, gwProduct.id);//生成产品路径
        gwProduct.is_default = context.GetInt("is_default",0);//是否默认
        gwProduct.is_enable = context.GetInt("is_enable",0);//是否启用
        gwProduct.sort = context.GetInt("sort",0);//序列
        gwProduct.op_group_id = context.GetInt("op_group_id",0);//所属运营商
        gwProduct.api_sp_xh_id = context.GetString("api_sp_xh_id");//网管协议  // 对应系统协议 返回的 xhId
        gwProduct.giving_num = context.GetInt("giving_num",0);//赠送条数
        gwProduct.remark = context.GetString("remark");//备注   

        if (String.IsNullOrEmpty(gwProduct.name))
            throw new Exception("请输入产品名称！");
        // The raw "sort" text is checked separately from the parsed value; the pattern allows
        // digits only, so signs, spaces and decimals are rejected.
        if (!String.IsNullOrEmpty(context.GetString("sort")))
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(context.GetString("sort"), @"^[0-9]*$"))
            {
                throw new Exception("序号必须为数字");
            }
        }
        /*产品图标上传*/
        //产品Icon 图片
        System.Web.HttpFileCollection uploadFiles = System.Web.HttpContext.Current.Request.Files;
        // Only the first uploaded file is considered, and any others are ignored.
        if (uploadFiles.Count > 0)
        {
            String fileName = uploadFiles[0].FileName;
            String fileExtension = System.IO.Path.GetExtension(fileName);
            // The extension check ignores case. A file name without an extension yields an empty
            // extension and is rejected as a non-image.
            if ((fileExtension.ToLower() == ".jpg") || (fileExtension.ToLower() == ".jpeg") || (fileExtension.ToLower() == ".gif") || (fileExtension.ToLower() == ".png"))
            {
                // Path.GetFileName drops any directory part of the id, and a timestamp is appended
                // so repeated uploads for one product get distinct names.
                String uploadFileName = System.IO.Path.GetFileName(gwProduct.id) + "-" + DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;     //文件名.h 使用 ID_年月日时分秒.文件类型(.jpg)
                String uploadFilePath = "/static/images/productIcon/" + uploadFileName;
                // The file is written under the application base directory, while the product
                // stores the site-relative URL.
                string filepath = AppDomain.CurrentDomain.BaseDirectory + uploadFilePath;
                uploadFiles[0].SaveAs(filepath);
                gwProduct.icon = uploadFilePath;
            }
            else
            {
                throw new Exception("非图片文件，请重新选择！");
            }
        }else
        {
            // With no upload, class entries (level 0) get an empty icon and products keep the icon
            // value posted back with the form.
            if (gwProduct.classes == 0)// 父级
            {
                gwProduct.icon = "";
            }
            else// 子级
            {
                gwProduct.icon = context.GetString("icon");//icon
            }
            
        }

        _Dao.Update(gwProduct);
        return new JsonPageResult(true, "产品" + gwProduct.name + "修改成功！");
    }

    private JsonPageResult Add(PageContext<SysUser> context)
    {
        /*增加产品信息  将产品ID 加到 GW_PRODUCT 的ID 上  */
        GwProduct gwProduct = new GwProduct();
        // The id is drawn first because the path built below needs it.
        gwProduct.id = sysXhDao.getXh("GW_PRODUCT");                            //ID作为产品唯一编号  
        gwProduct.name = context.GetString("name");//名称
        gwProduct.instructions = context.GetString("instructions");//简介
        gwProduct.classes = context.GetInt("classes", 0);//级别
        gwProduct.parent_id = context.GetString("parent_id");//父级id
        gwProduct.path = getProductPath(gwProduct.parent_id, gwProduct.id);//生成产品路径
        gwProduct.is_default = context.GetInt("is_default", 0);//是否默认
        gwProduct.is_enable = context.GetInt("is_enable", 0);//是否启用
        gwProduct.sort = context.GetInt("sort",0);//序列
        gwProduct.op_group_id = context.GetInt("op_group_id", 0);//所属运营商
        gwProduct.api_sp_xh_id = context.GetString("api_sp_xh_id");//网管协议  // 对应系统协议 返回的 xhId
        gwProduct.giving_num = context.GetInt("giving_num", 0);//赠送条数
        gwProduct.remark = context.GetString("remark");//备注   

        if (String.IsNullOrEmpty(gwProduct.name))
            throw new Exception("请输入产品名称！");
        if (!String.IsNullOrEmpty(context.GetString("sort")))
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(context.GetString("sort"), @"^[0-9]*$"))
            {
                throw new Exception("序号必须为数字");
            }
        }
        // The duplicate-name check runs only when adding; Update does not repeat it.
        if (_Dao.IsNameExists(gwProduct.name))
            throw new Exception("产品名称已经存在，请重新填写！");
        /*产品图标上传*/
        // 产品Icon 图片
        System.Web.HttpFileCollection uploadFiles = System.Web.HttpContext.Current.Request.Files;
        // Without an uploaded file the icon is left at whatever a new GwProduct holds.
        if (uploadFiles.Count > 0)
        {
            String fileName = uploadFiles[0].FileName;
            String fileExtension = System.IO.Path.GetExtension(fileName);
            if ((fileExtension.ToLower() == ".jpg") || (fileExtension.ToLower() == ".jpeg") || (fileExtension.ToLower() == ".gif") || (fileExtension.ToLower() == ".png"))
            {
                String uploadFileName = gwProduct.id + "-" + DateTime.Now.ToString("yyyyMMddHHssmm") + fileExtension;     /*文件名.h 使用 ID_年月日时分秒.文件类型(.jpg)*/
                String uploadFilePath = "/static/images/productIcon/" + uploadFileName;
                string filepath = AppDomain.CurrentDomain.BaseDirectory + uploadFilePath;
                uploadFiles[0].SaveAs(filepath);
                gwProduct.icon = uploadFilePath;
            }
            else
            {
                throw new Exception("非图片文件，请重新选择！");
            }
        }
        _Dao.Add(gwProduct);
        return new JsonPageResult(true, "产品" + gwProduct.name + "添加成功！");
    }
    /// <summary>
    /// Sets the enabled flag of one product; a false return from the DAO is reported as a failure.
    /// </summary>
    private JsonPageResult UpdateIs_enable(PageContext<SysUser> context)
    {
        string productId = context.GetString("productId");//产品编号
        // Read without a fallback default, so the result for a missing value depends on GetInt's
        // own behaviour.
        int is_enable = context.GetInt("is_enable");
        if (string.IsNullOrEmpty(productId))
        {
            throw new ArgumentException("获取产品状态参数失败");
        }
        if (!_Dao.UpdateIs_enable(productId, is_enable))
        {
            throw new ArgumentException("修改产品状态失败！");
        }
        return new JsonPageResult(true, "更改产品状态成功！");
    }

    /// <summary>
    /// Requires a non-empty "productId" and echoes that id in the success message.
    /// </summary>
    private JsonPageResult Delete(PageContext<SysUser> context)
    {
        string productId = context.GetString("productId");
        if (String.IsNullOrEmpty(productId))
        {
            throw new ArgumentException("产品ID为空！");
        }
        _Dao.Delete(productId);
        return new JsonPageResult(true, "产品" + productId + "删除成功！");
    }

    //加载前置模板
    private JsonPageResult GetPrePattern(PageContext<SysUser> context)
    {
        // Reads "patternID" from the request and returns the matching pre-pattern record as loaded
        // by its DAO.
        return new JsonPageResult(true, new GwSpPrePatternDao().Get(context.GetString("patternID")));
    }
}
