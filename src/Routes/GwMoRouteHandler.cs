/*
 * Handles the AJAX actions for uplink routes: a paged HTML list, create, update, delete, route and
 * account lookups, and a refresh call. Create, update and delete each check their own right code
 * before writing through the shared _Dao field. The paged list instead opens its own GwMoRouteDao
 * inside using. Validation and permission failures throw, so those requests end without a success
 * result.
 */
using System;
using System.Text;
using System.Web;
using Dao;
using Model;
using Common;

public class GwMoRouteHandler : PageHandler<SysUser>
{

    /// <summary>
    /// The route and account DAOs are created with the handler and reused by the write and lookup
    /// actions. They are not disposed here.
    /// </summary>
    private GwMoRouteDao _Dao = new GwMoRouteDao();
    private GwSpDao _SpDao = new GwSpDao();

    /// <summary>
    /// Any action not listed in the switch throws.
    /// </summary>
    public override JsonPageResult ProcessRequestInternal(PageContext<SysUser> context)
    {
        string action = context.GetString("action");

        switch (action)
        {
            case "loadGwMoRoutePageList": return LoadGwMoRoutePageList(context);
            case "save": return Save(context);
            case "update": return Update(context);
            case "delete": return Delete(context);
            case "getGwMoRoute": return GetGwMoRoute(context);
            case "getGwSp": return GetGwSp(context);
            case "loadRefresh": return LoadRefresh(context);
            default:
                throw new Exception("Invalid Action=" + action);
        }
    }

    private JsonPageResult LoadGwMoRoutePageList(PageContext<SysUser> context)
    {
        int opId = context.GetInt("opID");
        string spId = context.GetString("spID");
        string accessCode = context.GetString("accessCode");

        int totalCount = 0;
        int pageIndex = context.GetInt("pageIndex", 1);
        int pageSize = context.GetInt("pageSize", 20);
        string html = "";
        using (var dao = new GwMoRouteDao())
        {
            // In this call pageIndex comes before pageSize, and totalCount is filled through out.
            var moRouteList = dao.LoadInfoList(opId, spId, accessCode, out totalCount, pageIndex, pageSize);
            if (moRouteList != null && moRouteList.Count > 0)
            {
                string priority;
                foreach (var moRoute in moRouteList)
                {
                    priority = moRoute.PriorityName;
                    html += "<tr >" + "<td>" + moRoute.OpID + "</td>" + "<td>" + HttpUtility.HtmlEncode(moRoute.AccessCode) + "</td>" + "<td>" + priority + "</td>" + "<td>" + HttpUtility.HtmlEncode(moRoute.SpID) + "</td>";
                    html += "<td>";
                    // Only routes whose IsManual equals IsManual.Y get edit and delete buttons
                    // keyed by RouteID. All other routes show a read-only label.
                    if (moRoute.IsManual == (int)IsManual.Y)
                    {
                        //编辑
                        html += string.Format("<a class=\"action-modal-edit btn btn-success btn-xs \" href=\"javascript:;\" data-id=\"{0}\">", moRoute.RouteID);
                        html += "<i class='fa fa-edit'></i>&nbsp;编辑";
                        html += "</a>&nbsp;";

                        html += string.Format("<a class=\"action-delete btnbtn btn btn-default btn-xs\" href=\"javascript:;\" data-id=\"{0}\">", moRoute.RouteID);
                        html += "<i class='fa fa-trash'></i>&nbsp;删除";
                        html += "</a>";
                    }
                    else
                    {
                        html += "<span class=\"text-mute\">系统生成，无法更改</span>";
                    }
                    html += "</td>";
                    html += "</tr>";
                }
            }
            else
            {
                // The empty-result placeholder spans the table's five columns.
                html += "<tr><td colspan=\"5\" style=\"text-align: center;\">暂无信息</td></tr>";
            }
        }
        return new JsonPageResult(true, new { html = html, totalCount = totalCount });
    }

    /// <summary>
    /// Priority defaults to 0 when absent. Checks run in order (channel, then access code, then
    /// account), and the first failure throws with its own message.
    /// </summary>
    private JsonPageResult Save(PageContext<SysUser> context)
    {
        int priority = context.GetInt("priority", 0);
        int opId = context.GetInt("opID");
        string spId = context.GetString("spID");
        string accessCode = context.GetString("accessCode");

        if (opId <= 0)
        {
            throw new ArgumentException("请选择通道！");
        }
        if (string.IsNullOrEmpty(accessCode))
        {
            throw new ArgumentException("上行接入号不能为空！");
        }
        if (string.IsNullOrEmpty(spId))
        {
            throw new ArgumentException("请选择帐号！");
        }
        GwMoRoute info = new GwMoRoute();
        info.Priority = priority;
        info.OpID = opId;
        info.AccessCode = accessCode;
        info.SpID = spId;

        // The right check comes after input validation, so invalid input is reported before
        // permission is tested. Nothing is written if either check fails.
        context.CheckRight("3061", Common.FailedOperation.Text);
        _Dao.Add(info);
        return new JsonPageResult(true, "创建上行路由成功！");
    }

    /// <summary>
    /// Applies the same validation as Save, plus routeID to identify the route. The route object is
    /// built fresh, so every field comes from the request.
    /// </summary>
    private JsonPageResult Update(PageContext<SysUser> context)
    {
        int routeId = context.GetInt("routeID");
        int priority = context.GetInt("priority", 0);
        int opId = context.GetInt("opID");
        string spId = context.GetString("spID");
        string accessCode = context.GetString("accessCode");

        if (opId <= 0)
        {
            throw new ArgumentException("请选择通道！");
        }
        if (string.IsNullOrEmpty(accessCode))
        {
            throw new ArgumentException("上行接入号不能为空！");
        }
        if (string.IsNullOrEmpty(spId))
        {
            throw new ArgumentException("请选择帐号！");
        }
        GwMoRoute info = new GwMoRoute();
        info.RouteID = routeId;
        info.Priority = priority;
        info.OpID = opId;
        info.AccessCode = accessCode;
        info.SpID = spId;

        // As in Save, the right check runs after validation, here with its own right code.
        context.CheckRight("3062", Common.FailedOperation.Text);
        _Dao.Update(info);
        return new JsonPageResult(true, "修改上行路由成功！");
    }

    private JsonPageResult Delete(PageContext<SysUser> context)
    {
        // The right check runs before the delete, and the route ID is used as given.
        context.CheckRight("3063", Common.FailedOperation.Text);
        _Dao.Delete(context.GetInt("routeID"));
        return new JsonPageResult(true, "删除上行路由成功！");
    }

    /// <summary>
    /// Returns the DAO's route for the given ID as the result data.
    /// </summary>
    private JsonPageResult GetGwMoRoute(PageContext<SysUser> context)
    {
        return new JsonPageResult(true, this._Dao.GetGwMoRoute(context.GetInt("routeID")));
    }

    /// <summary>
    /// Looks up an account by spID through the account DAO.
    /// </summary>
    private JsonPageResult GetGwSp(PageContext<SysUser> context)
    {
        return new JsonPageResult(true, this._SpDao.Get(context.GetString("spID")));
    }

    /// <summary>
    /// Delegates entirely to the DAO and reports success if the call returns without throwing.
    /// </summary>
    private JsonPageResult LoadRefresh(PageContext<SysUser> context)
    {
        _Dao.LoadRefresh();
        return new JsonPageResult(true, "同步上行路由成功！");
    }
}
