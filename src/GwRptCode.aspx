<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="GwRptCode" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <form method="post" action="GwRptCodeUpdate.aspx">
    <input type="hidden" name="action" value="delSelect" />
    <h5>状态报告代码</h5>
    <p><a href="GwRptCodeUpdate.aspx">添加</a> <input type="submit" value="删除所选" onclick="return confirm('确定删除所选代码吗？');" /></p>
    <table>
        <tr><th></th><th>旧代码</th><th>新代码</th><th>备注</th><th>操作</th></tr>
        <% foreach (Dao.RptCode code in CodeList) { %>
        <tr><td><input type="checkbox" name="OldCode" value="<%= HttpUtility.HtmlEncode(code.OldCode) %>" /></td>
            <td><%= HttpUtility.HtmlEncode(code.OldCode) %></td><td><%= HttpUtility.HtmlEncode(code.NewCode) %></td><td><%= HttpUtility.HtmlEncode(code.Remark) %></td>
            <td><a href="GwRptCodeUpdate.aspx?action=edit&amp;OldCode=<%= HttpUtility.UrlEncode(code.OldCode) %>">修改</a>
                <a href="GwRptCodeUpdate.aspx?action=del&amp;OldCode=<%= HttpUtility.UrlEncode(code.OldCode) %>" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
        <% } %>
    </table>
    </form>
</asp:Content>
