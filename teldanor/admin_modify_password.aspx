<%@ Page Language="c#" Inherits="teldanor.admin_modify_password" %>
<html>
<head><meta charset="utf-8"><title>修改密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
管理员：<asp:Label id="label1" runat="server" /><br>
新密码：<input type="password" id="Password1" runat="server">
<asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="Password1" ErrorMessage="请输入新密码" /><br>
确认密码：<input type="password" id="Password2" runat="server">
<asp:RequiredFieldValidator id="v4" runat="server" ControlToValidate="Password2" ErrorMessage="请确认密码" />
<asp:CompareValidator id="v5" runat="server" ControlToValidate="Password2" ControlToCompare="Password1" ErrorMessage="两次密码不一致" /><br>
<input type="submit" id="Submit1" runat="server" value="修改">
</form>
</body>
</html>
