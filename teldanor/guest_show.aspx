<%@ Page Language="c#" Inherits="teldanor.guest_show" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<html>
<head><meta charset="utf-8"><title><%=title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<% show(); %>
<form id="Form1" method="post" runat="server">
<table width="600" align="center" border="0">
  <tr><td>我要回复（500字以内）：</td></tr>
  <tr><td><asp:TextBox id="Textbox3" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
  <tr><td><input type="submit" id="Submit1" value="回复" runat="server"></td></tr>
</table>
</form>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
