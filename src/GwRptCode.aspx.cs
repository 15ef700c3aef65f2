/*
 * Code-behind for the status-report code list page. It requires right 103, redirecting to the
 * index page otherwise, then loads every code into CodeList for the markup to show.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 状态报告代码列表：添加、修改、删除都从这里进入，处理后回到这里
/// </summary>
public class GwRptCode : PageBase<Model.SysUser>
{
    public List<Dao.RptCode> CodeList { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A visitor with no session user is sent to Session.aspx before the right itself is
        // checked.
        CheckRight("103", Common.FailedOperation.Redirect);
        using (Dao.GwRptCodeDao dao = new Dao.GwRptCodeDao())
        {
            CodeList = dao.LoadList();
        }
    }
}
