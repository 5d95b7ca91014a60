<%@ Page Language="c#" Inherits="teldanor.admin_admin" %>
<html>
<head><meta charset="utf-8"><title>管理员列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="id">
  <Columns>
    <asp:BoundColumn DataField="username" HeaderText="用户名" />
    <asp:BoundColumn DataField="lastlogintime" HeaderText="最后登录时间" />
    <asp:BoundColumn DataField="logintimes" HeaderText="登录次数" />
    <asp:BoundColumn DataField="lastloginip" HeaderText="最后登录IP" />
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
