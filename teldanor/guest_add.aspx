<%@ Page Language="c#" Inherits="teldanor.guest_add" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><meta charset="utf-8"><title>我要留言</title>
<script type="text/javascript">
function check_empty(form) {
  if (form.TextBox2.value == '' || form.textbox1.value == '') {
    alert('请填写姓名和标题！');
    return false;
  }
  return true;
}
</script>
</head>
<body>
<uc1:header2 id="header21" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="760" align="center" border="0">
  <tr><td>姓名：</td><td><asp:TextBox id="TextBox2" runat="server" /></td></tr>
  <tr><td>性别：</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="男" Selected="True">男</asp:ListItem>
    <asp:ListItem Value="女">女</asp:ListItem>
  </asp:RadioButtonList></td></tr>
  <tr><td>E-mail：</td><td><asp:TextBox id="Textbox3" runat="server" /></td></tr>
  <tr><td>标题：</td><td><asp:TextBox id="textbox1" runat="server" /></td></tr>
  <tr><td>内容：</td><td><FTB:FreeTextBox id="freetextbox2" runat="server" /></td></tr>
  <tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server"></td></tr>
</table>
</form>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
