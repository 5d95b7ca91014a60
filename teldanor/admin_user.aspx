<%@ Page Language="c#" Inherits="teldanor.admin_user" %>
<html>
<head><meta charset="utf-8"><title>用户管理</title></head>
<body>
<form runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="user_id">
  <Columns>
    <asp:BoundColumn DataField="user_no" HeaderText="用户名" />
    <asp:TemplateColumn HeaderText="修改"><ItemTemplate><%# Link(DataBinder.Eval(Container.DataItem, "user_id")) %></ItemTemplate></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
