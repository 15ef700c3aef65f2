/*
 * Returns a paged list of GwDmDao records as HTML table rows, with totalCount for paging, for the
 * single AJAX action "loadGwDmPageList". The DAO is a field created with the handler, not opened
 * per call.
 */
using System;
using System.Text;
using System.Web;
using Dao;
using Common;
using Model;

public class GwDmHandler : PageHandler<SysUser>
{
    private GwDmDao dao = new GwDmDao();
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");
        switch (action)
        {
            // This is the only action; any other value throws.
            case "loadGwDmPageList": return LoadGwDmPageList(context);
            default:
                throw new Exception("Invalid Action=" + action);
        }
       
    }

    private JsonPageResult LoadGwDmPageList(PageContext<SysUser> context)
    {
        string selectedApID = context.GetString("SelectedApID");
        string selectedOpID = context.GetString("SelectedOpID");
        string selectedSpID = context.GetString("SelectedSpID");
        string selectedDestnationID = context.GetString("SelectedDestnationID");
        string selectedDate = context.GetString("SelectedDate");
        int totalCount = 0;
        int pageSize = context.GetInt("pageSize", 20);
        int pageIndex = context.GetInt("pageIndex", 1);
        // The five filter strings are passed through as received, and totalCount is filled through
        // ref. Paging defaults to 20 rows on page 1.
        var dmList = dao.LoadInfoList(selectedApID, selectedOpID, selectedSpID, selectedDestnationID,selectedDate, ref totalCount, pageSize, pageIndex);
        var html = "";
        if (dmList != null && dmList.Count > 0)
        {
            int iRow = 0;
            foreach (var model in dmList)
            {
                iRow++;
                // iRow is incremented before use, so row classes alternate row-1, row-0, row-1,
                // starting with row-1.
                html += "<tr class=\"row-" + iRow % 2 + "\" >";
                html += "<td>" + model.OPMID + "</td>";
                html += "<td>" + model.ClientID + "</td>";
                html += "<td>" + model.SPID + "</td>";
                html += "<td>" + model.ApID + "</td>";
                html += "<td>" + model.OpID + "</td>";
                html += "<td>" + model.Mobile + "</td>";
                html += "<td>" + model.AccessCode + "</td>";
                html += "<td>" + model.ExtNo + "</td>";
                html += "<td>" + model.RDFlag + "</td>";
                html += "<td>" + model.MsgFormat + "</td>";
                html += "<td>" + model.MsgLength + "</td>";
                html += "<td>" + model.DeliverTime + "</td>";
                html += "</tr>";
                html += "<tr>";
                // Each record takes two rows: its twelve field cells, then its HTML-encoded
                // content in one right-aligned cell spanning all 12 columns.
                html += "<td colspan=\"12\" height=\"25\" align=\"right\" style=\"text-align:right;\">" + HttpUtility.HtmlEncode(model.MsgContent) + "</td>";
                html += "</tr>";
            }
        }
        else
        {
            // With no records, one placeholder row spans the same 12 columns.
            html += "<tr><td colspan=\"12\" style=\"padding-left:5px;\">暂无信息</td></tr>";
        }
        return new JsonPageResult(true, new { html = html, totalCount = totalCount });
    }
}
