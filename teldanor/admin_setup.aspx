<%@ Page Language="c#" Inherits="teldanor.admin_setup" %>
<html>
<head><meta charset="utf-8"><title>网站设置</title></head>
<body>
<form runat="server">
网站名称：<input id="SiteName" type="text" runat="server"><asp:RequiredFieldValidator id="v1" runat="server" ControlToValidate="SiteName" ErrorMessage="请输入网站名称" /><br>
网站标题：<input id="SiteTitle" type="text" runat="server"><asp:RequiredFieldValidator id="v2" runat="server" ControlToValidate="SiteTitle" ErrorMessage="请输入网站标题" /><br>
站长姓名：<input id="WebmasterName" type="text" runat="server"><asp:RequiredFieldValidator id="v3" runat="server" ControlToValidate="WebmasterName" ErrorMessage="请输入站长姓名" /><br>
站长信箱：<input id="WebmasterEmail" type="text" runat="server"><asp:RequiredFieldValidator id="v6" runat="server" ControlToValidate="WebmasterEmail" ErrorMessage="请输入站长信箱" />
<asp:RegularExpressionValidator id="v7" runat="server" ControlToValidate="WebmasterEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="信箱格式不对" /><br>
<input id="cmdSave" type="submit" value="保存" runat="server">
</form>
</body>
</html>
