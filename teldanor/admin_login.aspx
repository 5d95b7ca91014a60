<%@ Page Language="c#" Inherits="teldanor.admin_login" %>
<html>
<head><meta charset="utf-8"><title>管理员登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
用户名：<asp:TextBox id="userName" runat="server" /><br>
密码：<asp:TextBox id="passWord" runat="server" TextMode="Password" /><br>
<asp:Button id="Submit" runat="server" Text="登录" />
</form>
</body>
</html>
