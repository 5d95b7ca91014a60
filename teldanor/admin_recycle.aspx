<%@ Page Language="c#" Inherits="teldanor.admin_recycle" %>
<html>
<head><meta charset="utf-8"><title>回收站</title></head>
<body>
<form runat="server">
<asp:TextBox id="keyword" runat="server" /> <asp:Button id="Submit" runat="server" Text="搜索" />
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="mat_no">
  <Columns>
    <asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# Server.HtmlEncode(Eval("title") + "") %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# Format(DataBinder.Eval(Container.DataItem, "desp")) %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="publisher" HeaderText="发布者" />
    <asp:ButtonColumn CommandName="recycle" ButtonType="LinkButton" Text="还原" />
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
