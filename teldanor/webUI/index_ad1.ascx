<%@ Control Language="c#" Inherits="webUI.index_ad1" %>
<table width="100%" border="0"><tr><td align="center"><img src="images/board2.gif" alt=""></td></tr></table>
