<%@ Page Language="c#" Inherits="teldanor.reg" %>
<html>
<head><meta charset="utf-8"><title>注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
用户名 <asp:TextBox id="textbox1" runat="server" /><asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="textbox1" ErrorMessage="请输入用户名" /><br>
密码 <asp:TextBox id="Textbox3" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="v3" runat="server" ControlToValidate="Textbox3" ErrorMessage="请输入密码" /><br>
确认密码 <asp:TextBox id="Textbox4" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="v4" runat="server" ControlToValidate="Textbox4" ErrorMessage="请确认密码" /><asp:CompareValidator id="v5" runat="server" ControlToValidate="Textbox4" ControlToCompare="Textbox3" ErrorMessage="两次密码不一致" /><br>
邮箱 <asp:TextBox id="Textbox5" runat="server" /><asp:RequiredFieldValidator id="v6" runat="server" ControlToValidate="Textbox5" ErrorMessage="请输入邮箱" /><asp:RegularExpressionValidator id="v7" runat="server" ControlToValidate="Textbox5" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不对" /><br>
电话 <asp:TextBox id="Textbox6" runat="server" /><br>
<input id="Submit1" type="submit" value="注册" runat="server">
</form>
</body>
</html>
