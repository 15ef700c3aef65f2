<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="Index" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <ul>
        <li><a href="GwMoRoute.aspx">上行路由</a></li>
        <li><a href="gwspupdate.aspx">新增SP账号</a></li>
        <li><a href="../GwDiverter.aspx">导流策略</a></li>
        <li><a href="../GwRptCode.aspx">状态报告代码</a></li>
        <li><a href="../admin/GwStatisProfit.aspx">利润统计</a></li>
        <li><a href="../admin/SysOperationLog.aspx">操作日志</a></li>
        <li><a href="../Default/test/Pinfo.aspx">网关标准协议介绍</a></li>
        <li><a href="../Session.aspx">退出</a></li>
    </ul>
</asp:Content>
