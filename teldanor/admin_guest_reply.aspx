<%@ Page Language="c#" Inherits="teldanor.admin_guest_reply" %>
<html>
<head><meta charset="utf-8"><title>回复留言</title></head>
<body>
<% show(); %>
<form runat="server">
<asp:TextBox id="Textbox3" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Textbox3" ErrorMessage="请输入回复内容" /><br>
<input id="Submit1" type="submit" value="回复" runat="server">
</form>
</body>
</html>
