<%@ Page Language="c#" Inherits="teldanor.user_info" %>
<html>
<head><meta charset="utf-8"><title>我的作品</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" DataKeyField="mat_no">
<Columns>
<asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# Server.HtmlEncode(Eval("title") + "") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# Format(DataBinder.Eval(Container.DataItem, "desp")) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="修改"><ItemTemplate><%# Link(DataBinder.Eval(Container.DataItem, "mat_no")) %></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn ButtonType="LinkButton" CommandName="Delete" Text="删除" HeaderText="删除" />
</Columns>
</asp:DataGrid>
<a href="user_manage.aspx">用户中心</a>
</form>
</body>
</html>
