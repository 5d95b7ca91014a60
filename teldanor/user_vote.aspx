<%@ Page Language="c#" Inherits="teldanor.user_vote" %>
<html>
<head><meta charset="utf-8"><title>我的投票</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="作品"><ItemTemplate><%# Title(DataBinder.Eval(Container.DataItem, "mid")) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="votetime" HeaderText="时间" />
</Columns>
</asp:DataGrid>
<a href="user_manage.aspx">用户中心</a>
</form>
</body>
</html>
