<%@ Page Language="c#" Inherits="teldanor.admin_index_main" %>
<html>
<head><meta charset="utf-8"></head>
<body>欢迎使用管理后台，请从左边的菜单选择。</body>
</html>
