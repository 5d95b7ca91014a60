<%@ Page Language="c#" Inherits="teldanor.admin_user_modify" %>
<html>
<head><meta charset="utf-8"><title>修改用户</title></head>
<body>
<form runat="server">
用户名：<input id="Text1" type="text" runat="server" readonly><br>
新密码：<input id="Password1" type="password" runat="server">（不改请留空）<br>
确认密码：<input id="Password2" type="password" runat="server"><br>
E-mail：<input id="Text3" type="text" runat="server"><br>
<input id="Submit1" type="submit" value="修改" runat="server">
</form>
</body>
</html>
