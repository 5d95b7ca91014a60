<%@ Control Language="c#" Inherits="webUI.search" %>
<table width="100%" border="0"><tr><td><a href="sort.aspx">参赛分类</a> | <a href="hot.aspx">热门作品</a></td></tr></table>
