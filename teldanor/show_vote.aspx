<%@ Page Language="c#" Inherits="teldanor.show_vote" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<html>
<head><meta charset="utf-8"><title>投票</title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0"><tr><td><%=vote%></td></tr></table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
