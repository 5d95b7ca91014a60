<%@ Page Language="c#" Inherits="teldanor.user_info_modify" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><meta charset="utf-8"><title>修改作品</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
分类 <asp:DropDownList id="DropDownList1" runat="server" /><br>
标题 <asp:TextBox id="textbox1" runat="server" /><br>
内容 <FTB:FreeTextBox id="freetextbox2" runat="server" /><br>
图片 <input id="src2" type="file" runat="server">(jpg或gif)<br>
<input id="Submit1" type="submit" value="保存" runat="server"> <a href="user_info.aspx">我的作品</a>
</form>
</body>
</html>
