<%@ Page Language="c#" Inherits="teldanor.guest" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<html>
<head><meta charset="utf-8"><title>留言本</title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="760" align="center" border="0">
  <tr class="navsub"><td>留言本　<a href="guest_add.aspx">我要留言</a></td></tr>
  <tr><td>
    <asp:DataGrid id="LbNews_Article" runat="server" AutoGenerateColumns="false" AllowPaging="true" Width="100%">
      <Columns>
        <asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# LbNews_Edit(DataBinder.Eval(Container.DataItem, "title"), DataBinder.Eval(Container.DataItem, "id")) %></ItemTemplate></asp:TemplateColumn>
        <asp:BoundColumn DataField="name" HeaderText="姓名" />
        <asp:BoundColumn DataField="addtime" HeaderText="时间" />
        <asp:TemplateColumn HeaderText="回复"><ItemTemplate><%# ReplyCount(DataBinder.Eval(Container.DataItem, "id")) %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
  <tr><td align="right">
    <asp:LinkButton id="b1" runat="server" CommandArgument="first" OnClick="PageButtonClick">首页</asp:LinkButton>
    <asp:LinkButton id="b2" runat="server" CommandArgument="prev" OnClick="PageButtonClick">上一页</asp:LinkButton>
    <asp:LinkButton id="b3" runat="server" CommandArgument="next" OnClick="PageButtonClick">下一页</asp:LinkButton>
    <asp:LinkButton id="b4" runat="server" CommandArgument="last" OnClick="PageButtonClick">尾页</asp:LinkButton>
    <asp:Label id="CurrentPage" runat="server" />
    跳转到 <asp:DropDownList id="Lb_jp" runat="server" AutoPostBack="true" /> 页
  </td></tr>
</table>
</form>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
