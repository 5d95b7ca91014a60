<%@ Page Language="c#" Inherits="teldanor.sort" %>
<%@ Register TagPrefix="uc1" TagName="header2" Src="header2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="footer" Src="footer.ascx" %>
<html>
<head><meta charset="utf-8"><title><%=kg_title%></title></head>
<body>
<uc1:header2 id="header21" runat="server" />
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr>
    <td width="180" valign="top">
      <table width="100%" border="0"><tr class="navsub"><td>参赛分类</td></tr><tr><% class1(); %></tr></table>
    </td>
    <td valign="top">
      <div class="navsub"><%=classname2%></div>
      <form id="Form1" method="post" runat="server">
        <asp:DataGrid id="ClassDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" Width="100%">
          <Columns>
            <asp:TemplateColumn HeaderText="作品"><ItemTemplate><%# Link("show.aspx?mid=" + DataBinder.Eval(Container.DataItem, "mat_no"), DataBinder.Eval(Container.DataItem, "title")) %></ItemTemplate></asp:TemplateColumn>
            <asp:BoundColumn DataField="votecount" HeaderText="票数" />
            <asp:TemplateColumn HeaderText="投票"><ItemTemplate><a href="vote.aspx?mid=<%# DataBinder.Eval(Container.DataItem, "mat_no") %>&type=2&cid=<%# cid %>">投票</a></ItemTemplate></asp:TemplateColumn>
          </Columns>
        </asp:DataGrid>
      </form>
    </td>
  </tr>
</table>
<uc1:footer id="footer1" runat="server" />
</body>
</html>
