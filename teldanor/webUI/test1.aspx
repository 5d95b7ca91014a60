<%@ Page Language="c#" Inherits="webUI.test1" %>
<html>
<head><meta charset="utf-8"><title>test1</title></head>
<body><form id="Form1" method="post" runat="server"><asp:Label id="lblTime" runat="server" /></form></body>
</html>
