<%@ Page Language="c#" Inherits="teldanor.admin_contactus" %>
<html>
<head><meta charset="utf-8"><title>联系留言</title></head>
<body>
<form runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="c_id">
  <Columns>
    <asp:BoundColumn DataField="c_name" HeaderText="姓名" />
    <asp:BoundColumn DataField="c_email" HeaderText="E-mail" />
    <asp:BoundColumn DataField="c_content" HeaderText="内容" />
    <asp:BoundColumn DataField="c_date" HeaderText="时间" />
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
