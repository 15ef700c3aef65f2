<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="GwRptCodeUpdate" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <form method="post" action="GwRptCodeUpdate.aspx">
    <% if (Action == "edit") { %>
    <input type="hidden" name="action" value="editDeal" id="action" />
    <% } else { %>
    <input type="hidden" name="action" value="addDeal" id="action" />
    <% } %>
    <div class="editCanvas">
        <h5><% if (Action == "edit") { %>修改<% } else { %>添加<% } %>状态报告代码</h5>
        <p>旧代码：
        <% if (Action == "edit") { %><%= HttpUtility.HtmlEncode(CurrentCode.OldCode) %>
            <input type="hidden" name="OldCode" id="OldCode" maxlength="50" value="<%= HttpUtility.HtmlEncode(CurrentCode.OldCode) %>" />
        <% } else { %>
            <input type="text" name="OldCode" id="OldCode" maxlength="50" />
        <% } %>
        </p>
        <p>新代码：<input type="text" name="NewCode" id="NewCode" maxlength="50" value="<%= HttpUtility.HtmlEncode(CurrentCode.NewCode) %>" /></p>
        <p>备注：<input type="text" name="Remark" id="Remark" maxlength="200" value="<%= HttpUtility.HtmlEncode(CurrentCode.Remark) %>" /></p>
        <p><input type="submit" value="保 存" /> <input type="button" value="返 回" onclick="history.go(-1);" /></p>
    </div>
    </form>
</asp:Content>
