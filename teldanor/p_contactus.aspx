<%@ Page Language="c#" Inherits="teldanor.p_contactus" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="p_left" Src="p_left.ascx" %>
<html>
<head><meta charset="utf-8"><title>联系我们 - <%=ad_title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td width="180" valign="top"><uc1:p_left id="p_left1" runat="server" /></td>
    <td valign="top">
      <div class="navsub">联系我们</div>
      <form id="Form1" method="post" runat="server">
      <table border="0">
        <tr><td>姓名：</td><td><asp:TextBox id="TextBox1" runat="server" /><asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写姓名" /></td></tr>
        <tr><td>E-mail：</td><td><asp:TextBox id="TextBox2" runat="server" /><asp:RequiredFieldValidator id="v6" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写E-mail" Display="Dynamic" /><asp:RegularExpressionValidator id="v7" runat="server" ControlToValidate="TextBox2" ErrorMessage="E-mail格式不对" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
        <tr><td>内容：</td><td><asp:TextBox id="TextBox3" runat="server" TextMode="MultiLine" Rows="6" Columns="50" /><asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="TextBox3" ErrorMessage="请填写内容" /></td></tr>
        <tr><td></td><td><asp:Button id="Button1" runat="server" Text="发送" /></td></tr>
      </table>
      </form>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
