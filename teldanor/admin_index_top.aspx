<%@ Page Language="c#" Inherits="teldanor.admin_index_top" %>
<html>
<head><meta charset="utf-8"></head>
<body><h3>管理后台</h3></body>
</html>
