<%@ Page Language="c#" Inherits="teldanor.admin_reply" %>
<html>
<head><meta charset="utf-8"><title>回复管理</title></head>
<body>
<form runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="sysid">
  <Columns>
    <asp:TemplateColumn HeaderText="回复"><ItemTemplate><%# Format(DataBinder.Eval(Container.DataItem, "huifu")) %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="作品"><ItemTemplate><%# Topic(DataBinder.Eval(Container.DataItem, "body")) %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="replyname" HeaderText="回复人" />
    <asp:BoundColumn DataField="lastip" HeaderText="IP" />
    <asp:BoundColumn DataField="replytime" HeaderText="时间" />
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
