<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="_GwSpUpdate" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h4><%= ActionTitle %>SP账号</h4>
    <form id="form1" runat="server">
    <% SMSModel.GwSp sp = GwSp ?? new SMSModel.GwSp(); %>
    <input type="hidden" name="Action" value="<%= GwSp != null ? "edit" : "add" %>" />
    <table>
        <tr><td>客户账号</td><td><input name="SpID" value="<%: sp.SpID %>"<%= GwSp != null ? " readonly" : "" %> /></td><td>账号密码</td><td><input name="Password" value="<%: sp.SPPassword %>" /></td></tr>
        <tr><td>关联客户</td><td><select name="ClientID"><%= GetClientOptions(sp.ClientNo) %></select></td><td>接入号</td><td><input name="AccessCode" value="<%: sp.AccessCode %>" /></td></tr>
        <tr><td>客户端IP</td><td><input name="ClientIp" value="<%: sp.ClientIp %>" /></td><td>端口</td><td><input name="ClientPort" value="<%: sp.ClientPort %>" /></td></tr>
        <tr><td>最大连接数</td><td><input name="MaxConnCount" value="<%: sp.MaxConnCount %>" /></td><td>提交批量</td><td><input name="SubmitBatchSize" value="<%: sp.SubmitBatchSize %>" /></td></tr>
        <tr><td>源地址</td><td><input name="SrcAdd" value="<%: sp.SrcAdd %>" /></td><td>编码</td><td><input name="Charset" value="<%: sp.Charset %>" /></td></tr>
        <tr><td>计费类型</td><td><input name="FeeType" value="<%: sp.FeeType %>" /></td><td>单价(元)</td><td><input name="Price" value="<%: sp.Price / 1000m %>" /></td></tr>
        <tr><td>扣费方式</td><td><input name="ChargeType" value="<%: sp.ChargeType %>" /></td><td>余额告警阈值(元)</td><td><input name="BalanceThreshold" value="<%: sp.BalanceThreshold / 1000 %>" /></td></tr>
        <tr><td>告警手机</td><td><input name="AlarmMobile" value="<%: sp.AlarmMobile %>" /></td><td>优先级</td><td><input name="Priority" value="<%: sp.Priority %>" /></td></tr>
        <tr><td>状态</td><td><input name="Status" value="<%: sp.Status %>" /></td><td>启用</td><td><input name="ENABLED" value="<%: sp.Enabled %>" /></td></tr>
        <tr><td>接入点</td><td><select name="APID"><%= GetAPOptions(sp.ApID) %></select></td><td>路由方式</td><td><input name="RouterType" value="<%: sp.RouterType %>" /></td></tr>
        <tr><td>拦截过滤</td><td><select name="ClientBlackId"><%= GetStrategyOptions(sp.StrategyID) %></select></td><td>导流策略</td><td><select name="DiverterID"><option value="0">无</option><%= GetDiverterOptions(sp.DiverterID) %></select></td></tr>
        <tr><td>移动通道</td><td><select name="CMOPID"><option value="0">无</option><%= GetOpOptions(sp.CMOPID) %></select></td><td>移动通道组</td><td><select name="CMGroupID"><option value="0">无</option><%= GetOpGroupOptions(sp.CMGroupID) %></select></td></tr>
        <tr><td>联通通道</td><td><select name="UNOPID"><option value="0">无</option><%= GetOpOptions(sp.UNOPID) %></select></td><td>联通通道组</td><td><select name="CUGroupID"><option value="0">无</option><%= GetOpGroupOptions(sp.CUGroupID) %></select></td></tr>
        <tr><td>电信通道</td><td><select name="CTOPID"><option value="0">无</option><%= GetOpOptions(sp.CTOPID) %></select></td><td>电信通道组</td><td><select name="CTGroupID"><option value="0">无</option><%= GetOpGroupOptions(sp.CTGroupID) %></select></td></tr>
        <tr><td>移动失败转发</td><td><input name="CMGroupFailOverEnable" value="<%: sp.CMGroupFailOverEnable %>" /></td><td>联通失败转发</td><td><input name="UNGroupFailOverEnable" value="<%: sp.UNGroupFailOverEnable %>" /></td></tr>
        <tr><td>电信失败转发</td><td><input name="CTGroupFailOverEnable" value="<%: sp.CTGroupFailOverEnable %>" /></td><td>账号失败转发</td><td><input name="SPGroupFailOverEnable" value="<%: sp.SPGroupFailOverEnable %>" /></td></tr>
        <tr><td>移动扩展参数</td><td><input name="CMparams" value="<%: sp.CMExtensions %>" /></td><td>联通扩展参数</td><td><input name="CDparams" value="<%: sp.UNExtensions %>" /></td></tr>
        <tr><td>电信扩展参数</td><td><input name="CTparams" value="<%: sp.CTExtensions %>" /></td><td>扩展号方式</td><td><input name="ExnoExtensionMode" value="<%: sp.ExnoExtensionMode %>" /></td></tr>
        <tr><td>签名</td><td><input name="Signatures" value="<%: sp.Signatures %>" /></td><td>签名方式</td><td><input name="SignatureMode" value="<%: sp.SignatureMode %>" /></td></tr>
        <tr><td>强制签名</td><td><input name="ForceSignFlag" value="<%: sp.FixSignFlag %>" /></td><td>强制签名内容</td><td><input name="ForceSign" value="<%: sp.FixSign %>" /></td></tr>
        <tr><td>携号转网</td><td><input name="TransferFlag" value="<%: sp.TransferFlag %>" /></td><td>需要状态报告</td><td><input name="NeedReportFlag" value="<%: sp.NeedReportFlag %>" /></td></tr>
        <tr><td>屏蔽状态报告</td><td><input name="ForbiddenReportFlag" value="<%: sp.ForbiddenReportFlag %>" /></td><td>有效时间</td><td><input name="ValidTimePermitting" value="<%: sp.ValidTimePermitting %>" /></td></tr>
        <tr><td>审核方式</td><td><input name="AuditingMode" value="<%: sp.AuditingMode %>" /></td><td>省网方式</td><td><input name="ProvincialNetworkMode" value="<%: sp.ProvincialNetworkMode %>" /></td></tr>
        <tr><td>验证码方式</td><td><input name="VerCodeMode" value="<%: sp.VerCodeMode %>" /></td><td>组合方式</td><td><input name="CombinationMode" value="<%: sp.CombinationMode %>" /></td></tr>
        <tr><td>下行内容规则</td><td><input name="MTPattern" value="<%: sp.MTPattern %>" /></td><td>上行内容规则</td><td><input name="MoPattern" value="<%: sp.MoPattern %>" /></td></tr>
        <tr><td>包含的内容</td><td><input name="CTPattern" value="<%: sp.CTPattern %>" /></td><td>备注</td><td><input name="Remark" value="<%: sp.Remark %>" /></td></tr>
    </table>
    <p><input type="submit" value="保 存" /></p>
    </form>
</asp:Content>
