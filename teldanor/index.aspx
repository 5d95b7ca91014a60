<%@ Page Language="c#" Inherits="teldanor.index" %>
<%@ Register TagPrefix="uc1" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="index_ad1" Src="webUI/index_ad1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search" Src="webUI/search.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title><%=kg_title%></title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:header id="header1" runat="server" />
</form>
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td width="180" valign="top">
      <uc1:search id="search1" runat="server" />
      <table width="100%" border="0"><tr class="navsub"><td>公告</td></tr><tr><td><% board1(); %></td></tr></table>
      <table width="100%" border="0"><tr class="navsub"><td>最新作品</td></tr><% news1(); %></table>
      <table width="100%" border="0"><tr class="navsub"><td colspan="2">荣誉会员</td></tr><% User(); %></table>
      <table width="100%" border="0"><tr class="navsub"><td colspan="4">参赛分类</td></tr><% ViewClass(); %></table>
    </td>
    <td valign="top">
      <uc1:index_ad1 id="index_ad11" runat="server" />
      <table border="0"><% ShowImages(); %></table>
      <div class="navsub">投票排行</div>
      <% info1(); %>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
