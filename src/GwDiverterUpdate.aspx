<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="GwDiverterUpdate" %>
<%@ Import Namespace="Newtonsoft.Json" %>
<%@ Import Namespace="System.Collections.Generic" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% Dao.GwDiverter diverter = Diverter ?? new Dao.GwDiverter(); %>
    <h5><% if (Action == "edit") { %>修改<% } else { %>添加<% } %>导流策略</h5>
    <p>导流编号：<span id="DiverterID"><%= diverter.DiverterID %></span></p>
    <p>导流策略名：<input type="text" name="DiverterName" value="<%= HttpUtility.HtmlEncode(diverter.DiverterName) %>" /></p>
    <p>策略内容：<textarea name="Content"><%= HttpUtility.HtmlEncode(diverter.Content) %></textarea></p>
    <table id="diverterItems">
        <tr><th>模式</th><th>关键字</th><th>短信最大长度</th><th>号段</th><th>扩展号模式</th><th>省份</th>
            <th>移动通道</th><th>移动扩展号</th><th>移动扩展参数</th><th>联通通道</th><th>联通扩展号</th><th>联通扩展参数</th>
            <th>电信通道</th><th>电信扩展号</th><th>电信扩展参数</th></tr>
        <% if (DataDiverterItem != null && DataDiverterItem.StartsWith("[")) foreach (Dao.GwDiverterItem item in JsonConvert.DeserializeObject<List<Dao.GwDiverterItem>>(DataDiverterItem)) { %>
        <tr><td><%= item.Mode %></td><td><%= HttpUtility.HtmlEncode(item.Keywords) %></td><td><%= item.SmMaxLength %></td>
            <td><%= HttpUtility.HtmlEncode(item.Segments) %></td><td><%= item.ExtNoMode %></td><td><%= HttpUtility.HtmlEncode(string.Join(",", JsonConvert.DeserializeObject<string[]>(item.Province))) %></td>
            <td><select name="CMOPID"><%= GetOpOptions(item.CMOPID) %></select></td><td><%= HttpUtility.HtmlEncode(item.CMExtNo) %></td><td><%= HttpUtility.HtmlEncode(item.CMExtParams) %></td>
            <td><select name="CUOPID"><%= GetOpOptions(item.CUOPID) %></select></td><td><%= HttpUtility.HtmlEncode(item.CUExtNo) %></td><td><%= HttpUtility.HtmlEncode(item.CUExtParams) %></td>
            <td><select name="CTOPID"><%= GetOpOptions(item.CTOPID) %></select></td><td><%= HttpUtility.HtmlEncode(item.CTExtNo) %></td><td><%= HttpUtility.HtmlEncode(item.CTExtParams) %></td></tr>
        <% } %>
    </table>
    <p>新导流项通道：移动<select name="NewCMOPID"><%= GetOpOptions(0) %></select>
        联通<select name="NewCUOPID"><%= GetOpOptions(0) %></select> 电信<select name="NewCTOPID"><%= GetOpOptions(0) %></select></p>
    <p>省份：<%= GetProvinceOptions() %></p>
    <input type="hidden" id="DataDiverterItem" value="<%= HttpUtility.HtmlEncode(DataDiverterItem) %>" />
    <p><input type="button" value="返 回" onclick="location.href='GwDiverter.aspx';" /></p>
</asp:Content>
