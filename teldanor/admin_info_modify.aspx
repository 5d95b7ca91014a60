<%@ Page Language="c#" Inherits="teldanor.admin_info_modify" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><meta charset="utf-8"><title>修改作品</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
分类：<asp:DropDownList id="DropDownList1" runat="server" /><br>
标题：<asp:TextBox id="textbox1" runat="server" /><br>
内容：<FTB:FreeTextBox id="freetextbox2" runat="server" /><br>
置顶：<asp:DropDownList id="Dropdownlist4" runat="server">
  <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
  <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
</asp:DropDownList><br>
<asp:CheckBox id="CheckBox1" runat="server" Text="已审核" />
<asp:CheckBox id="Checkbox2" runat="server" Text="有图片" /><br>
图片：<input type="file" id="src2" runat="server"><br>
<input type="submit" id="Submit1" runat="server" value="修改">
<input type="button" id="Button1" runat="server" value="返回">
</form>
</body>
</html>
