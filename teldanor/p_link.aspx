<%@ Page Language="c#" Inherits="teldanor.p_link" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="p_left" Src="p_left.ascx" %>
<html>
<head><meta charset="utf-8"><title>友情链接 - <%=ad_title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td width="180" valign="top"><uc1:p_left id="p_left1" runat="server" /></td>
    <td valign="top">
      <div class="navsub">友情链接</div>
      <div><% link1(); %></div>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
