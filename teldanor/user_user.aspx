<%@ Page Language="c#" Inherits="teldanor.user_user" %>
<html>
<head><meta charset="utf-8"><title>个人资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
新密码 <asp:TextBox id="Textbox3" runat="server" TextMode="Password" />(不改请留空)<br>
邮箱 <asp:TextBox id="Textbox5" runat="server" /><br>
电话 <asp:TextBox id="Textbox6" runat="server" /><br>
<input id="Submit1" type="submit" value="保存" runat="server"> <a href="user_manage.aspx">用户中心</a>
</form>
</body>
</html>
