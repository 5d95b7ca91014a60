<%@ Page Language="c#" Inherits="webUI.test" %>
<html>
<head><meta charset="utf-8"><title><%=kg_title%></title></head>
<body><%=kg_title%></body>
</html>
