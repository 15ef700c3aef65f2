<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= HttpUtility.HtmlEncode(Const.CurrentSetting.GwName) %> - 登录</title>
</head>
<body>
    <h3><%= HttpUtility.HtmlEncode(Const.CurrentSetting.GwName) %></h3>
    <form method="post" action="Default.aspx">
        <p>账号：<input type="text" name="UserID" /></p>
        <p>密码：<input type="password" name="Password" /></p>
        <p class="text-danger"><%= HttpUtility.HtmlEncode(Message) %></p>
        <p><input type="submit" value="登 录" /></p>
    </form>
</body>
</html>
