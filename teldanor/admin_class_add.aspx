<%@ Page Language="c#" Inherits="teldanor.admin_classadd" %>
<html>
<head><meta charset="utf-8"><title>添加分类</title></head>
<body>
<form id="Form1" method="post" runat="server">
分类名称：<asp:TextBox id="LbNews_ClassName" runat="server" />
<asp:RequiredFieldValidator id="required1" runat="server" ControlToValidate="LbNews_ClassName" ErrorMessage="请输入分类名称" />
<asp:Button id="Submit" runat="server" Text="添加" />
</form>
</body>
</html>
