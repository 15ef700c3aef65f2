/*
 * Prepares the diverter edit page on its first request. Depending on the "action" query value, it
 * either checks one right code and loads an existing diverter and its items, or checks another
 * right code and starts with an empty diverter. Loaded items are serialized again to JSON in
 * DataDiverterItem, with each item's comma-separated province list turned into a JSON array.
 * GetOpOptions and GetProvinceOptions build HTML fragments (option tags and province checkboxes)
 * from the channel and province lookups.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Model;
using Dao;
using System.Text;
using Common;


public partial class GwDiverterUpdate : PageBase<SysUser>
{
    /// <summary>
    /// Starts as an empty string, but Page_Load replaces it with the raw request value, which can
    /// be null.
    /// </summary>
    private string _action = "";

    public Dao.GwDiverter Diverter    {
        get;
        set;
    }

    /// <summary>
    /// Holds the JSON for the diverter's items. It is first set from the entity's Content and is
    /// replaced only when item rows exist.
    /// </summary>
    public string DataDiverterItem
    {
        get;
        set;
    }

    public string Action
    {
        get { return _action; }
        set { _action = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip all loading, so Diverter and DataDiverterItem stay unset on them.
        if (IsPostBack)
        {
            return;
        }

        Action = Request["action"];
        // With no action value nothing is loaded, and Diverter stays null.
        if (Action == null)
        {
            return;
        }

        if (Action == "edit")
        {
            // The right check runs before any data access, so a failed check redirects without
            // loading anything.
            CheckRight("1062", Common.FailedOperation.Redirect);
            using (GwDiverterDao dao = new GwDiverterDao())
            {
                string diverterId = Request["DiverterID"];
                this.Diverter = dao.GetEntity(diverterId);
                // Content is the fallback item data. It stays in DataDiverterItem when the item
                // list is empty or serialization yields an empty string.
                this.DataDiverterItem = this.Diverter.Content;
                var diverterItemList = dao.LoadItemList(diverterId);
                List<GwDiverterItem> newDiverterList = new List<GwDiverterItem>();
                if (diverterItemList == null || diverterItemList.Count == 0)
                {
                    return;
                }
                else
                {
                    foreach (GwDiverterItem item in diverterItemList)
                    {
                        // Each copy keeps the item's fields unchanged except Province, which goes
                        // from a comma-separated string to a JSON array string; for example, "A,B"
                        // becomes ["A","B"].
                        var newDiverterItem = new Dao.GwDiverterItem()
                        {
                            Mode = item.Mode,
                            Keywords =  item.Keywords,
                            SmMaxLength = item.SmMaxLength,
                            Segments = item.Segments,
                            ExtNoMode = item.ExtNoMode,
                            Province = Newtonsoft.Json.JsonConvert.SerializeObject(item.Province.Split(',')),
                            CMOPID = item.CMOPID,
                            CUOPID = item.CUOPID,
                            CTOPID = item.CTOPID,
                            CMExtNo =  item.CMExtNo,
                            CUExtNo =  item.CUExtNo,
                            CTExtNo =  item.CTExtNo,
                            CMExtParams = item.CMExtParams,
                            CTExtParams =  item.CTExtParams,
                            CUExtParams =  item.CUExtParams
                        };
                        newDiverterList.Add(newDiverterItem);
                    }
                    var itemStr = Newtonsoft.Json.JsonConvert.SerializeObject(newDiverterList);
                    if (string.IsNullOrEmpty(itemStr))
                    {
                        return;
                    }
                    this.DataDiverterItem = itemStr;
                }
            }
        }
        else
        {
            this.Diverter = new GwDiverter();
            // Any action other than "edit", including an empty string, is treated as creating a
            // new diverter under a separate right code.
            CheckRight("106", Common.FailedOperation.Redirect);
        }

    }

    /// <summary>
    /// Builds option tags for a channel select. An empty channel list yields one message option
    /// with an empty value. Otherwise an "NA" option with value 0 comes first, then each channel
    /// with a nonzero OpStatus as "id-name". For example, OpID 3 named X gives value 3 and text
    /// "3-X". The channel whose OpID equals opId also gets the selected attribute.
    /// </summary>
    public string GetOpOptions(int opId)
    {
        using (GwOpDao dao = new GwOpDao())
        {
            var opList = dao.LoadInfoList();
            StringBuilder options = new StringBuilder();
            if (opList.Count == 0)
            {
                return "<option value=''>无通道信息</option>";
            }
            //选择无通道
            options.AppendFormat("<option value=\"{0}\" selected>{1}</option>", 0, "NA");
            foreach (var op in opList)
            {
                // Channels with OpStatus 0 are left out of the options.
                if (op.OpStatus == 0)
                {
                    continue;
                }
                if (opId == op.OpID)
                {
                    options.AppendFormat("<option value=\"{0}\" selected>{0}-{1}</option>", op.OpID, op.OpName);
                }
                else
                {
                    options.AppendFormat("<option value=\"{0}\">{0}-{1}</option>", op.OpID, op.OpName);
                }
            }
            return options.ToString();
        }
    }
    /// <summary>
    /// Emits one checkbox named provinceData per province, with the province as both value and
    /// label. An empty list returns a plain message instead of markup.
    /// </summary>
    public string GetProvinceOptions() 
    {
        using (GwMobileAreaDao dao = new GwMobileAreaDao())
        {
            var provinceList = dao.GetMobilAreaList();
            StringBuilder options = new StringBuilder();
            if (provinceList.Count == 0)
            {
                return "无地区信息请查看省份号段";
            }
            int iColumn = 0;
            foreach (var item in provinceList)
            {
                options.AppendFormat("<input type=\"checkbox\" class=\"icheck-me\" value=\"{0}\" name=\"provinceData\" />{0}",item.Province);
                // iColumn counts from 0, so line breaks follow the 10th and 20th checkboxes only.
                // With 35 provinces, the last 15 share one line.
                if (iColumn == 9 || iColumn == 19)
                {
                    options.AppendFormat("<br/>");
                }
                iColumn++;
            }
            return options.ToString();
        }
    }
}
