<%@ Control Language="c#" Inherits="teldanor.p_left" %>
<table width="100%" border="0">
  <tr><td><a href="p_about.aspx">关于我们</a></td></tr>
  <tr><td><a href="p_mz.aspx">免责声明</a></td></tr>
  <tr><td><a href="p_link.aspx">友情链接</a></td></tr>
  <tr><td><a href="p_contactus.aspx">联系我们</a></td></tr>
</table>
