<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="_GwMoRoute" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>
        通道：<select name="opID"><option value="0">全部</option><%= GenerateOPIDOptions() %></select>
        SP账号：<select name="spID"><option value="">全部</option><%= GenerateSpIDOptions() %></select>
        上行接入号：<input type="text" name="accessCode" />
    </p>
</asp:Content>
