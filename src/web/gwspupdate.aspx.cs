/*
 * Backs a web form that creates or edits one GwSp record identified by SpID. On a first request
 * Page_Load looks the record up through LoadData and picks the add or edit title from whether a
 * record was found. On a postback it skips the lookup and calls SaveData, which validates with
 * CheckData, rejects an add whose SpID already exists, and otherwise passes every posted field to
 * one stored procedure. The Get...Options helpers build HTML option lists from BLLFactory queries
 * for the page markup, marking the entry whose ID equals the argument as selected.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataAccess;
using Newtonsoft.Json;
using SMSCommon;
using SMSModel;

public partial class _GwSpUpdate : WCommon.WebBase
{
    /// <summary>
    /// 当前页面操作标题
    /// </summary>
    protected string ActionTitle = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // With the next two lines, an absolute expiry one day in the past, a negative relative
        // expiry and no-cache make the browser fetch the form again instead of showing a stale
        // copy.
        Response.ExpiresAbsolute = DateTime.UtcNow.AddDays(-1);
        Response.Expires = -1500;
        Response.CacheControl = "no-cache";
        bool isload = false;
        if (!IsPostBack)
        {
            // isload is false here, so it becomes true only when SpID is non-empty and a matching
            // record is found; an empty or unknown SpID gives the add title.
            isload = LoadData(SpID, isload);
            if (!isload)
            {
                ActionTitle = "新增";
            }
            else
            {
                ActionTitle = "编辑";
            }
        }
        else
        {
            // Postbacks save without reloading the record here, and ActionTitle keeps its empty
            // default on these requests.
            isload = SaveData();
        }
    }

    protected string GetClientOptions(int clientID)
    {
        StringBuilder sbOption = new StringBuilder();
        var clientModels = BLLFactory<Client>.Instance.FindList(" ClientStatus=1 ", "ClientID");
        // The leading option has value 0 and is never marked selected; when clientID matches no
        // listed client, the browser shows this first entry.
        sbOption.Append("<option value=\"0\">关联客户:</option>\r\n");
        foreach (var model in clientModels)
        {
            // Names come from stored data and are HTML-encoded, while the integer IDs are written
            // as they are.
            sbOption.Append("<option value=\"" + model.ClientID + "\" " + (model.ClientID == clientID ? "selected" : "") + ">" + HttpUtility.HtmlEncode(model.ClientName) + "</option>\r\n");
        }
        return sbOption.ToString();
    }

    protected string GetStrategyOptions(int strategyID)
    {
        StringBuilder sbOption = new StringBuilder();
        var ClientBlackModels = BLLFactory<ClientBlack>.Instance.FindList(" EffStatus=0 ", "ClientBlackId");
        sbOption.Append("<option value=\"0\">拦截过滤:</option>\r\n");
        foreach (var model in ClientBlackModels)
        {
            // Each entry shows the name followed by its Pri value, so a row named X with Pri 5
            // renders as X [优先级:5 ].
            sbOption.Append("<option value=\"" + model.ClientBlackId + "\" " + (model.ClientBlackId == strategyID ? "selected" : "") + ">" + HttpUtility.HtmlEncode(model.BlackName) + " [优先级:" + HttpUtility.HtmlEncode(Convert.ToString(model.Pri)) + " ]</option>\r\n");
        }
        return sbOption.ToString();
    }

    protected string GetDiverterOptions(int diverterID)
    {
        StringBuilder sbOption = new StringBuilder();
        // Only ActionType=2 rows are offered, and there is no placeholder entry, so the first
        // action is shown when diverterID matches none.
        var sendacionModels = BLLFactory<SendAction>.Instance.FindList(" ActionType=2 ", "ActionID");
        foreach (var model in sendacionModels)
        {
            sbOption.Append("<option value=\"" + model.ActionID + "\" " + (model.ActionID == diverterID ? "selected" : "") + ">" + HttpUtility.HtmlEncode(model.ActionName) + "</option>\r\n");
        }
        return sbOption.ToString();
    }

    protected string GetAPOptions(int apID)
    {
        StringBuilder sbOption = new StringBuilder();
        var apModels = BLLFactory<AP>.Instance.FindList(" APStatus=1 ", "APID");
        foreach (var model in apModels)
        {
            string strCheck = (apID == model.APID) ? "selected" : "";
            sbOption.Append("<option value=\"" + model.APID + "\" " + strCheck + ">" + HttpUtility.HtmlEncode(model.APName) + "</option>");
        }
        return sbOption.ToString();
    }

    protected string GetOpOptions(int opID)
    {
        StringBuilder sbOption = new StringBuilder();
        var opreatorModels = BLLFactory<Operator>.Instance.FindList("1=1","OpID");
        foreach (var model in opreatorModels)
        {
            // Finds this operator's AP in ApList to prefix the provider name; with no matching AP
            // the prefix is empty and the option reads just [OpName].
            var tempModel = ApList.Where(xx => xx.APID == model.APID).FirstOrDefault();
            var providerName = tempModel != null ? tempModel.Provider : "";
            string strCheck = (opID == model.OpID) ? "selected" : "";
            sbOption.Append("<option value=\"" + model.OpID + "\" " + strCheck + ">" + HttpUtility.HtmlEncode(providerName) + "[" + HttpUtility.HtmlEncode(model.OpName) + "]" + "</option>");
        }
        return sbOption.ToString();
    }

    protected string GetOpGroupOptions(int opgroupID)
    {
        StringBuilder sbOption = new StringBuilder();
        var opGroupModels = BLLFactory<OperatorGroup>.Instance.FindList("", "OPGroupID");
        foreach (var model in opGroupModels)
        {
            string strCheck = (opgroupID == model.OPGroupID) ? "selected" : "";
            sbOption.Append("<option value=\"" + model.OPGroupID + "\" " + strCheck + ">" + HttpUtility.HtmlEncode(model.GroupName) + "</option>");
        }
        return sbOption.ToString();
    }

    protected bool LoadData(string spID, bool isload)
    {
        // An empty SpID returns the caller's flag unchanged and leaves GwSp as it was.
        if (string.IsNullOrEmpty(spID)) { return isload; }
        // GwSp is assigned even when the lookup returns null, so a missing record replaces any
        // earlier value with null while the flag stays as passed in.
        GwSp = BLLFactory<GwSp>.Instance.FindByID(spID);
        if (GwSp != null)
        {
            isload = true;
        }

        return isload;
    }

    protected bool SaveData()
    {
        //获取数据
        if (!CheckData()) { return false; }
        // SignatureMode is read as a string and converted with ConvertTo, unlike the GetInt reads
        // below.
        int signatureMode = ConvertTo<int>(HPRequest.GetString("SignatureMode"));
        string actionstr = HPRequest.GetString("Action");
        int clientid = HPRequest.GetInt("ClientID");
        int enabled = HPRequest.GetInt("ENABLED");
        string spid = HPRequest.GetString("SpID");
        string ctpattern = HPRequest.GetString("CTPattern");//包含的内容  
        // The duplicate check runs only when Action is add; any other Action value goes straight
        // to the procedure with the posted SpID.
        bool isExist = actionstr == "add" && BLLFactory<GwSp>.Instance.ExistsSpId(spid);
        if (isExist)
        {
            MessageBox("选择的SpID:" + spid + "已存在，请重新选择!");
            return false;
        }
        else
        {   
          
            // Price is scaled by 1000 and cast to int, which truncates, so 0.0555 becomes 55.
            // BalanceThreshold is converted to int first and then scaled, so 3 becomes 3000.
            // busistrategyid, spgroupid and opID are always sent as 0. Several form field names
            // differ from the parameter names, such as ClientBlackId to StrategyID, CDparams to
            // UNExtensions and Password to SPPassword.
            BLLFactory<GwSp>.Instance.ExecuteSP("p_Gw_GwSp_Update", new { @Action = actionstr, @SpID = spid, @AccessCode = HPRequest.GetString("AccessCode"), @ClientID = clientid, @ClientIp = HPRequest.GetString("ClientIp"), @ClientPort = HPRequest.GetInt("ClientPort"), @MTPattern = HPRequest.GetString("MTPattern"), @Status = HPRequest.GetInt("Status"), @Remark = HPRequest.GetString("Remark"), @MoPattern = HPRequest.GetString("MoPattern"), @MaxConnCount = HPRequest.GetInt("MaxConnCount"), @SrcAdd = HPRequest.GetString("SrcAdd"), @Charset = HPRequest.GetString("Charset"), @FeeType = HPRequest.GetString("FeeType"), @Price = (int)(1000 * HPRequest.GetDecimal("Price")), @SubmitBatchSize = HPRequest.GetInt("SubmitBatchSize"), @Priority = HPRequest.GetInt("Priority"), @CMGroupID = HPRequest.GetInt("CMGroupID"), @CMGroupFailOverEnable = HPRequest.GetInt("CMGroupFailOverEnable"), @CUGroupID = HPRequest.GetInt("CUGroupID"), @UNGroupFailOverEnable = HPRequest.GetInt("UNGroupFailOverEnable"), @CTGroupID = HPRequest.GetInt("CTGroupID"), @CTGroupFailOverEnable = HPRequest.GetInt("CTGroupFailOverEnable"), @SPGroupFailOverEnable = HPRequest.GetInt("SPGroupFailOverEnable"), @Signatures = HPRequest.GetString("Signatures"), @DiverterID = HPRequest.GetInt("DiverterID"), @StrategyID = HPRequest.GetInt("ClientBlackId"), @ApID = HPRequest.GetInt("APID"), @transferflag = HPRequest.GetInt("TransferFlag"), @busistrategyid = 0, @exnoExtensionMode = HPRequest.GetInt("ExnoExtensionMode"), @needreportflag = HPRequest.GetInt("NeedReportFlag"), @ValidTimePermitting = HPRequest.GetInt("ValidTimePermitting"), @ForbiddenReportFlag = HPRequest.GetInt("ForbiddenReportFlag"), @fixsignflag = HPRequest.GetInt("ForceSignFlag"), @fixsign = HPRequest.GetString("ForceSign"), @signaturemode = signatureMode, @spgroupid = 0, @opID = 0, @RouterType = HPRequest.GetInt("RouterType"), @auditingMode = HPRequest.GetInt("AuditingMode"), @CTPattern = ctpattern, @ChargeType = HPRequest.GetInt("ChargeType"), @BalanceThreshold = 1000 * ConvertTo<int>(HPRequest.GetString("BalanceThreshold")), @AlarmMobile = HPRequest.GetString("AlarmMobile"), @SPPassword = HPRequest.GetString("Password"), @CMExtensions = HPRequest.GetString("CMparams"), @UNExtensions = HPRequest.GetString("CDparams"), @CTExtensions = HPRequest.GetString("CTparams"), @CTOPID = HPRequest.GetInt("CTOPID"), @UNOPID = HPRequest.GetInt("UNOPID"), @CMOPID = HPRequest.GetInt("CMOPID"), @ProvincialNetworkMode = HPRequest.GetInt("ProvincialNetworkMode"), VerCodeMode = HPRequest.GetInt("VerCodeMode"), CombinationMode = HPRequest.GetInt("CombinationMode"), ENABLED = enabled });
            // True only means the procedure call returned without throwing; its result is not
            // inspected.
            return true;
        }
    }

    protected bool CheckData()
    {
        // SpID is the only required field; every other field reaches the procedure as posted.
        if (NText(HPRequest.GetString("SpID")) == "") { MessageBox("客户账号不能为空!"); return false; }
        return true;
    }
}
