<%@ Page Language="c#" Inherits="teldanor.admin_vote" %>
<html>
<head><meta charset="utf-8"><title>投票管理</title></head>
<body>
<form runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="vid">
  <Columns>
    <asp:TemplateColumn HeaderText="作品"><ItemTemplate><%# Topic(DataBinder.Eval(Container.DataItem, "mid")) %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="publisher" HeaderText="投票人" />
    <asp:BoundColumn DataField="lastip" HeaderText="IP" />
    <asp:BoundColumn DataField="votetime" HeaderText="时间" />
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
