<%@ Page Language="c#" Inherits="teldanor.user_manage" %>
<%@ Register TagPrefix="uc1" TagName="user_left" Src="user_left.ascx" %>
<html>
<head><meta charset="utf-8"><title>用户中心</title></head>
<body>
<a href="index.aspx">首页</a><br>
<uc1:user_left id="user_left1" runat="server" />
</body>
</html>
