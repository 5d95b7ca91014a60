<%@ Page Language="c#" Inherits="teldanor.admin_class" %>
<html>
<head><meta charset="utf-8"><title>分类管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="myLabel" runat="server" />
<asp:DataGrid id="LbNews_Class" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyField="cla1_no">
  <Columns>
    <asp:BoundColumn DataField="cla1_no" HeaderText="编号" ReadOnly="true" />
    <asp:BoundColumn DataField="cla1_name" HeaderText="分类名称" />
    <asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
    <asp:TemplateColumn HeaderText="作品数"><ItemTemplate><%# KingCount(DataBinder.Eval(Container.DataItem, "cla1_no")) %></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
