<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="_GwMoRoute" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% string opOptions = GenerateOPIDOptions(), spOptions = GenerateSpIDOptions(); %>
    <form id="queryForm" onsubmit="return loadRoutes(1);">
    <p>
        通道：<select name="opID"><option value="0">全部</option><%= opOptions %></select>
        SP账号：<select name="spID"><option value="">全部</option><%= spOptions %></select>
        上行接入号：<input type="text" name="accessCode" />
        <button type="submit">查询</button>
        <button type="button" onclick="answer({ action: 'loadRefresh' });">同步上行路由</button>
    </p>
    </form>
    <table>
        <thead><tr><th>通道</th><th>上行接入号</th><th>优先级</th><th>SP账号</th><th>操作</th></tr></thead>
        <tbody id="routeList"></tbody>
    </table>
    <p><button type="button" onclick="loadRoutes(pageIndex - 1);">上一页</button> <span id="pageInfo"></span>
        <button type="button" onclick="loadRoutes(pageIndex + 1);">下一页</button></p>
    <form id="routeForm" onsubmit="return saveRoute(this);">
        <h5 id="routeTitle">添加上行路由</h5>
        <input type="hidden" name="routeID" value="" />
        通道：<select name="opID"><option value="0">请选择</option><%= opOptions %></select>
        SP账号：<select name="spID" onchange="fillAccessCode(this.value);"><option value="">请选择</option><%= spOptions %></select>
        上行接入号：<input type="text" name="accessCode" />
        优先级：<select name="priority"><option value="0">普通</option><option value="1">优先</option></select>
        <button type="submit">保存</button> <button type="button" onclick="newRoute();">新增</button>
    </form>
    <script>
        var pageIndex = 1, pageSize = 20, totalCount = 0;
        var routeForm = document.getElementById('routeForm');

        // 权限不足时处理程序回答纯文本
        function call(data) {
            return fetch('../Routes/GwMoRouteHandler.ashx', { method: 'POST', credentials: 'same-origin', body: new URLSearchParams(data) })
                .then(function (r) { return r.text(); })
                .then(function (t) { try { return JSON.parse(t); } catch (e) { return { OK: false, Message: t }; } });
        }

        function answer(data) {
            return call(data).then(function (r) { alert(r.Message); loadRoutes(pageIndex); return r; });
        }

        function loadRoutes(page) {
            if (page < 1 || (page > pageIndex && (page - 1) * pageSize >= totalCount)) {
                return false;
            }
            var data = new FormData(document.getElementById('queryForm'));
            data.append('action', 'loadGwMoRoutePageList');
            data.append('pageIndex', page);
            data.append('pageSize', pageSize);
            call(data).then(function (r) {
                if (!r.OK) { alert(r.Message); return; }
                pageIndex = page;
                totalCount = r.Message.totalCount;
                document.getElementById('routeList').innerHTML = r.Message.html;
                document.getElementById('pageInfo').textContent = '第' + page + '页，共' + totalCount + '条';
            });
            return false;
        }

        function newRoute() {
            routeForm.reset();
            routeForm.routeID.value = '';
            document.getElementById('routeTitle').textContent = '添加上行路由';
        }

        function saveRoute(form) {
            var data = new FormData(form);
            data.append('action', form.routeID.value ? 'update' : 'save');
            answer(data).then(function (r) { if (r.OK) { newRoute(); } });
            return false;
        }

        function fillAccessCode(spId) {
            if (!spId) { return; }
            call({ action: 'getGwSp', spID: spId }).then(function (r) {
                if (r.OK && r.Message) { routeForm.accessCode.value = r.Message.AccessCode; }
            });
        }

        document.getElementById('routeList').onclick = function (e) {
            var link = e.target.closest('a[data-id]');
            if (!link) {
                return;
            }
            if (link.classList.contains('action-modal-edit')) {
                call({ action: 'getGwMoRoute', routeID: link.dataset.id }).then(function (r) {
                    if (!r.OK) { alert(r.Message); return; }
                    routeForm.routeID.value = r.Message.RouteID;
                    routeForm.opID.value = r.Message.OpID;
                    routeForm.spID.value = r.Message.SpID;
                    routeForm.accessCode.value = r.Message.AccessCode;
                    routeForm.priority.value = r.Message.Priority > 0 ? '1' : '0';
                    document.getElementById('routeTitle').textContent = '编辑上行路由';
                });
            }
            else if (link.classList.contains('action-delete') && confirm('确定删除该上行路由吗？')) {
                answer({ action: 'delete', routeID: link.dataset.id });
            }
        };

        loadRoutes(1);
    </script>
</asp:Content>
