<%@ Page Language="c#" Inherits="teldanor.admin_guest" %>
<html>
<head><meta charset="utf-8"><title>留言管理</title></head>
<body>
<form runat="server">
<asp:DataGrid id="LbNews_Article" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="id">
  <Columns>
    <asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# LbNews_Edit(DataBinder.Eval(Container.DataItem, "title"), DataBinder.Eval(Container.DataItem, "id")) %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="name" HeaderText="姓名" />
    <asp:TemplateColumn HeaderText="回复"><ItemTemplate><%# Link(DataBinder.Eval(Container.DataItem, "id")) %></ItemTemplate></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="Delete" ButtonType="LinkButton" Text="删除" />
  </Columns>
</asp:DataGrid>
<asp:LinkButton id="b1" runat="server" CommandArgument="first" OnClick="PageButtonClick">首页</asp:LinkButton>
<asp:LinkButton id="b2" runat="server" CommandArgument="prev" OnClick="PageButtonClick">上一页</asp:LinkButton>
<asp:LinkButton id="b3" runat="server" CommandArgument="next" OnClick="PageButtonClick">下一页</asp:LinkButton>
<asp:LinkButton id="b4" runat="server" CommandArgument="last" OnClick="PageButtonClick">末页</asp:LinkButton>
<asp:Label id="CurrentPage" runat="server" />
转到第<asp:DropDownList id="Lb_jp" runat="server" AutoPostBack="true" />页
</form>
</body>
</html>
