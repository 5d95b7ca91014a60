<%@ Page Language="c#" Inherits="teldanor.p_mz" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="p_left" Src="p_left.ascx" %>
<html>
<head><meta charset="utf-8"><title>免责声明 - <%=ad_title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td width="180" valign="top"><uc1:p_left id="p_left1" runat="server" /></td>
    <td valign="top">
      <div class="navsub">免责声明</div>
      <p><%=ad_title%>所载作品由会员发表，其内容与观点仅代表作者本人，与<%=ad_title%>无关。</p>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
