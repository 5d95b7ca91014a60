<%@ Page Language="c#" Inherits="teldanor.admin_admin_add" %>
<html>
<head><meta charset="utf-8"><title>添加管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
用户名：<input type="text" id="Text1" runat="server">
<asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="Text1" ErrorMessage="请输入用户名" /><br>
密码：<input type="password" id="Password1" runat="server">
<asp:RequiredFieldValidator id="v3" runat="server" ControlToValidate="Password1" ErrorMessage="请输入密码" /><br>
确认密码：<input type="password" id="Password2" runat="server">
<asp:RequiredFieldValidator id="v4" runat="server" ControlToValidate="Password2" ErrorMessage="请确认密码" />
<asp:CompareValidator id="v5" runat="server" ControlToValidate="Password2" ControlToCompare="Password1" ErrorMessage="两次密码不一致" /><br>
<input type="submit" id="Submit1" runat="server" value="添加">
</form>
</body>
</html>
