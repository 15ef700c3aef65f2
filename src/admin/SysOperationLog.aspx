<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="SysOperationLog" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>客户端IP：<span id="IP"><%= HttpUtility.HtmlEncode(IP) %></span> / <span id="IP1"><%= HttpUtility.HtmlEncode(UserHostAddress) %></span></p>
    <select name="MenuID"><%= MenuOptions() %></select>
</asp:Content>
