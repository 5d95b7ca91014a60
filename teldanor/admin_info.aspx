<%@ Page Language="c#" Inherits="teldanor.admin_info" %>
<html>
<head><meta charset="utf-8"><title>作品管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
标题：<asp:TextBox id="keyword" runat="server" /> <asp:Button id="Submit" runat="server" Text="搜索" />
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="mat_no">
  <Columns>
    <asp:BoundColumn DataField="mat_no" HeaderText="编号" />
    <asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# Server.HtmlEncode(Eval("title") + "") %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# Format(DataBinder.Eval(Container.DataItem, "desp")) %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="publisher" HeaderText="发布者" />
    <asp:TemplateColumn HeaderText="审核"><ItemTemplate><%# Check(DataBinder.Eval(Container.DataItem, "check")) %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="修改"><ItemTemplate><%# Link(DataBinder.Eval(Container.DataItem, "mat_no")) %></ItemTemplate></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
