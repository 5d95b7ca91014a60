<%@ Page Language="c#" Inherits="teldanor.admin_placard" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<html>
<head><meta charset="utf-8"><title>首页公告</title></head>
<body>
<form runat="server">
<FTB:FreeTextBox id="FreeTextBox1" runat="server" /><br>
<input id="Submit1" type="submit" value="保存" runat="server">
</form>
</body>
</html>
