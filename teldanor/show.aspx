<%@ Page Language="c#" Inherits="teldanor.show" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReplyAd" Src="ReplyAd.ascx" %>
<html>
<head><meta charset="utf-8"><title><%=title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td valign="top">
      <h3><%=title%></h3>
      <div>分类：<%=classname%>　时间：<%=date1%></div>
      <div><%=content%></div>
      <%=vote%>
      <table width="100%" border="0"><tr class="navsub"><td colspan="2">评论</td></tr><%=content2%></table>
      <form id="Form1" method="post" runat="server">
        <uc1:ReplyAd id="ReplyAd1" runat="server" />
      </form>
    </td>
    <td width="180" valign="top">
      <table width="100%" border="0"><tr class="navsub"><td>热门作品</td></tr><% hot1(); %></table>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
