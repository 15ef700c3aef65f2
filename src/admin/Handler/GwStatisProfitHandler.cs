/*
 * Builds a profit statistics table as HTML rows for an admin page request. ProcessRequestInternal
 * reads the "action" parameter and hands it to loadStatisProfit. That method checks a right, reads
 * the filter parameters, loads every channel record and queries the fee rows. It then writes one
 * header row and one row per record. The StatisOption flags decide whether the channel and account
 * columns appear, and GetOpName turns a row's channel id into a label taken from the preloaded
 * list.
 */
using Common;
using Dao;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

public class GwStatisProfitHandler : PageHandler<SysUser>
{
    GwStatisProfitDao _Dao = new GwStatisProfitDao();

    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");
        // Any other action, including a missing one, throws, so the caller gets an error rather
        // than an empty table.
        switch (action)
        {
            case "loadStatisProfit":
                return loadStatisProfit(context); ;
            default:
                throw new Exception("Invalid Action=" + action);
        }
    }

    /// <summary>
    /// 加载利润统计
    /// </summary>
    private JsonPageResult loadStatisProfit(PageContext<SysUser> context)
    {
        // The right is checked before any parameter is read or any data is loaded.
        context.CheckRight("502", FailedOperation.Text);
        DateTime begintime = context.GetDateTime("begintime");
        DateTime endtime = context.GetDateTime("endtime");
        string spID = context.GetString("spid");
        string opid = context.GetString("opid");
        string statistype = context.GetString("statistype");
        // The integer is cast to the flag enum, so one value can switch on both the channel and
        // the account columns together.
        StatisOption StatisOptions = (StatisOption)context.GetInt("statisoption");
        List<GwOp> oplist;
        // The full channel list is loaded once per request, so each row's name lookup below is
        // done in memory.
        using (GwOpDao dao = new GwOpDao())
        {
            oplist = dao.LoadInfoList();
        }
        //加载数据
        var data = _Dao.Query(begintime, endtime, spID, opid, statistype, StatisOptions);
        StringBuilder sb = new StringBuilder(); 
        

        sb.Append("<tr class=\"header\">");
        sb.Append("<th >时间</th>");
        // Header cells use the same flag tests as the row cells below, and changing one side
        // without the other shifts the columns out of line.
        if ((StatisOptions & StatisOption.通道) == StatisOption.通道)
        {
            sb.Append("<th >通道</th>");
        }
        if ((StatisOptions & StatisOption.账号) == StatisOption.账号)
        {
            sb.Append("<th >账户</th>");
        }

        sb.Append("<th style='text-align: right;'>AP接收总费用(元)</th>");
        sb.Append("<th style='text-align: right;'>AP成功费用(元)</th>");
        sb.Append("<th style='text-align: right;'>OP提交总费用(元)</th>");
        sb.Append("<th style='text-align: right;'>OP成功费用(元)</th>");
        sb.Append("<th style='text-align: right;'>毛利润(元)</th>");
        sb.Append("<th style='text-align: right;'>净利润(元)</th>");

              sb.Append("</tr>");
        int totalapfee;
        int totalopfee;
        int totalopsucfee;
                foreach (var item in data)
        {
            sb.AppendFormat("<tr>");
            sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.Title));
            if ((StatisOptions & StatisOption.通道) == StatisOption.通道)
            {
                //查找通道名称
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(GetOpName(oplist, item.OPID)));
            }
            if ((StatisOptions & StatisOption.账号) == StatisOption.账号)
            {
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.SpID));
            }
            // Each total adds six fee fields. The success figure keeps only APFee1 and APFee4 by
            // subtracting the other four from the AP total. For example, AP fees 1,2,3,4,5,6 give
            // a total of 21 and a success figure of 21-1-3-4-6=7.
            totalapfee = item.APFee0 + item.APFee1 + item.APFee2 + item.APFee3 + item.APFee4 + item.APFee5;
            totalopfee = item.OPFee0 + item.OPFee1 + item.OPFee2 + item.OPFee3 + item.OPFee4 + item.OPFee5;
            totalopsucfee = totalapfee - item.APFee0 - item.APFee2 - item.APFee3 - item.APFee5;
            // The stored integers are divided by 1000.0 for the yuan columns, so 12345 shows as
            // 12.345.
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", totalapfee / 1000.0);
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", totalopsucfee / 1000.0);
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", totalopfee / 1000.0);
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", item.OPFee4 / 1000.0);

            // Gross profit is the AP total minus the OP total. Net profit is the AP success figure
            // minus OPFee4.
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", (totalapfee - totalopfee) / 1000.0);            
            sb.AppendFormat("<td style='text-align: right;'>{0}</td>", (totalopsucfee - item.OPFee4) / 1000.0);

            sb.AppendFormat("</tr>");
        }
        return new JsonPageResult(true, sb.ToString());
    }

    /// <summary>
    /// Returns an empty string when the list is null or no channel has the id. Otherwise it returns
    /// "OpID-OpName" for the first match, so id 7 gives "7-" followed by its name.
    /// </summary>
    private string GetOpName(List<GwOp> oplist, int opID)
    {
        if (oplist == null)
        {
            return string.Empty;
        }
        var op = oplist.Find(o => o.OpID == opID);
        if (op != null)
        {
            return string.Format("{0}-{1}", op.OpID, op.OpName);
        }
        return string.Empty;
    }
}
