<%@ Page Language="c#" Inherits="teldanor.vote" %>
<html>
<head><meta charset="utf-8"><title>投票</title></head>
<body>
<form id="Form1" method="post" runat="server"></form>
</body>
</html>
