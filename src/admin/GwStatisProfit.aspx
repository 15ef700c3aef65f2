<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="_GwStatisProfit" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <form id="statisForm" onsubmit="return loadStatisProfit(this);">
        <input type="hidden" name="action" value="loadStatisProfit" />
        开始时间 <input name="begintime" value="<%= StartTime.ToString("yyyy-MM-dd") %>" />
        结束时间 <input name="endtime" value="<%= EndTime.ToString("yyyy-MM-dd") %>" />
        <select name="opid"><%= GenerateOPIDOptions() %></select>
        <select name="spid"><%= GenerateSpIDOptions() %></select>
        <select name="statistype"><option value="day">按日</option><option value="month">按月</option></select>
        <select name="statisoption">
            <option value="0">合计</option><option value="1">按通道</option><option value="2">按账号</option><option value="3">按通道和账号</option>
        </select>
        <button type="submit">统计</button>
    </form>
    <table id="statisTable"></table>
    <script>
        function loadStatisProfit(form) {
            fetch('Handler/GwStatisProfitHandler.ashx', { method: 'POST', credentials: 'same-origin', body: new URLSearchParams(new FormData(form)) })
                .then(function (r) { return r.json(); })
                .then(function (r) { if (r.OK) { document.getElementById('statisTable').innerHTML = r.Message; } else { alert(r.Message); } });
            return false;
        }
    </script>
</asp:Content>
