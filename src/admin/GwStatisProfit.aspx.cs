/*
 * Admin page code-behind that requires right "502", then loads operator, client and AP lists on
 * every request. On the first request only, it sets default filters: option value 0, a window from
 * seven days back to tomorrow's midnight, and no account selected. Two helpers build HTML option
 * lists. Channels come from the preloaded operator list and are filtered by per-channel target
 * rights. Accounts are read fresh from the database on each call. Both helpers mark the entry that
 * matches SelectedOPID or SelectedSpID, so those properties must be set before the helpers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Common;
using Dao;
using Model;

public partial class _GwStatisProfit : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
    private List<GwOp> OpList;
    private List<GwClient> ClientList;
    private List<GwAp> ApList;

    public StatisOption SelectedOptions { get; set; }

    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }

    public string StatisType { get; set; }

    public string SelectedSpID { get; set; }

    public string SelectedOPID { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("502", FailedOperation.Redirect);

        // Lists are loaded before the IsPostBack test, so they are available on postbacks too;
        // each DAO is disposed by its using block.
        using (GwOpDao dao = new GwOpDao())
        {
            OpList = dao.LoadInfoList();
        }
        using (GwClientDao dao = new GwClientDao())
        {
            ClientList = dao.LoadInfoList("", "", "", "");
        }
        using (GwApDao dao = new GwApDao())
        {
            ApList = dao.LoadInfoList();
        }

        if (IsPostBack)
        {
            return;
        }
        // The literal 0 converts to any enum type, so this selects the StatisOption value 0
        // whether or not a named member has it.
        SelectedOptions = 0;
        // At 15:30 on day D, this gives StartTime D-7 00:00 and EndTime D+1 00:00, a window
        // covering the past seven days plus all of today.
        this.StartTime = DateTime.Now.AddDays(-7).Date;
        this.EndTime = DateTime.Now.AddDays(1).Date;
        this.SelectedSpID = string.Empty;
    }

    protected string GenerateOPIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        // With no operators, only a placeholder is written. Otherwise an empty-value "all" entry
        // comes first, and channels the user has no target right for are left out, so the list can
        // hold just the "all" entry.
        if (OpList.Count == 0)
        {
            sb.Append("<option value=\"\">暂无通道信息</option>");
        }
        else
        {
            sb.Append("<option value=\"\">所有通道信息</option>");
            foreach (var op in OpList)
            {
                if (AppContext.ContainsTargetID("502", op.OpID.ToString()))
                {
                    // {2} becomes "selected" only when the OpID's string form equals SelectedOPID,
                    // which Page_Load never sets.
                    sb.AppendFormat("<option value=\"{0}\" {2}>{0}-{1}</option>", op.OpID, HttpUtility.HtmlEncode(op.OpName), op.OpID.ToString() == SelectedOPID ? "selected" : "");
                }
            }
        }
        return sb.ToString();
    }
    protected string GenerateSpIDOptions()
    {
        StringBuilder sb = new StringBuilder();

        List<GwSp> SpList;
        using (GwSpDao dao = new GwSpDao())
        {
            SpList = dao.LoadInfoList("", "", "");
            if (SpList.Count == 0)
            {
                sb.Append("<option value=\"\">暂无帐号信息</option>");
            }
            else
            {
                sb.Append("<option value=\"\">所有帐号</option>");
                foreach (var sp in SpList)
                {
                    // This right check does not depend on sp, so either every account is listed or
                    // none is, leaving only the "all" entry.
                    if (AppContext.HasRight("502"))
                    {
                        // The label is ClientID-SpID. The comparison uses the raw SpID against
                        // SelectedSpID, which is empty on first load.
                        sb.AppendFormat("<option value=\"{0}\" {3}>{1}-{2}</option>", HttpUtility.HtmlAttributeEncode(sp.SpID), HttpUtility.HtmlEncode(sp.ClientID), HttpUtility.HtmlEncode(sp.SpID), sp.SpID == SelectedSpID ? "selected" : "");
                    }
                }
            }
            return sb.ToString();
        }
    }
}
