<%@ Page Language="c#" Inherits="teldanor.hot" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<html>
<head><meta charset="utf-8"><title>热门作品</title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0"><tr class="navsub"><td colspan="2">热门作品</td></tr><%=hotad%></table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
