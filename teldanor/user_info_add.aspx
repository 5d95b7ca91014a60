<%@ Page Language="c#" Inherits="teldanor.user_info_add" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><meta charset="utf-8"><title>发布作品</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
分类 <asp:DropDownList id="DropDownList1" runat="server" /><asp:RequiredFieldValidator id="v22" runat="server" ControlToValidate="DropDownList1" ErrorMessage="请选择分类" /><br>
标题 <asp:TextBox id="textbox1" runat="server" /><asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="textbox1" ErrorMessage="请输入标题" /><br>
内容 <FTB:FreeTextBox id="Freetextbox1" runat="server" /><br>
图片 <input id="src2" type="file" runat="server">(jpg或gif)<br>
<input id="Submit1" type="submit" value="发布" runat="server"> <a href="user_manage.aspx">用户中心</a>
</form>
</body>
</html>
