/*
 * Serves the diverter list page over AJAX. After checking right 106, the action parameter chooses
 * between returning the list as ready-made HTML table rows and deleting one diverter by id.
 * Errors, including an unknown action, are thrown and turned into failed JSON by PageHandler.
 */
using System;
using System.Text;
using System.Web;
using Dao;

/// <summary>
/// 导流策略列表页(GwDiverter.aspx)的数据：列表和删除
/// </summary>
public class GwDiverterHandler : PageHandler<Model.SysUser>
{
    public override JsonPageResult ProcessRequestInternal(PageContext<Model.SysUser> context)
    {
        // ThrowException makes a missing right come back as {"OK":false,"Message":...}.
        context.CheckRight("106", Common.FailedOperation.ThrowException);
        string action = context.GetString("action");
        switch (action)
        {
            case "loadGwDiverter":
                return LoadGwDiverter();
            case "delete":
                return Delete(context);
        }
        throw new Exception("Invalid Action=" + action);
    }

    private JsonPageResult LoadGwDiverter()
    {
        StringBuilder table = new StringBuilder();
        using (GwDiverterDao dao = new GwDiverterDao())
        {
            foreach (GwDiverter diverter in dao.LoadList())
            {
                // {0} is the id, used in the first cell and in the data-id of both the edit and
                // delete links. The name and content are HTML-encoded before they are inserted.
                table.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td><a href=\"javascript:;\" class=\"action-edit\" data-id=\"{0}\">编辑</a> <a href=\"javascript:;\" class=\"action-delete\" data-id=\"{0}\">删除</a></td></tr>",
                    diverter.DiverterID, HttpUtility.HtmlEncode(diverter.DiverterName), HttpUtility.HtmlEncode(diverter.Content));
            }
        }
        // Message is an object holding Table, so the client reads Message.Table.
        return new JsonPageResult(true, new { Table = table.ToString() });
    }

    private JsonPageResult Delete(PageContext<Model.SysUser> context)
    {
        using (GwDiverterDao dao = new GwDiverterDao())
        {
            // A did that is missing or not a number becomes 0 through GetInt. A false result from
            // Delete falls through to the failure message.
            if (dao.Delete(context.GetInt("did")))
            {
                return new JsonPageResult(true, "删除成功！");
            }
        }
        return new JsonPageResult(false, "删除失败！");
    }
}
