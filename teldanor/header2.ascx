<%@ Control Language="c#" Inherits="teldanor.header2" %>
<link href="<%=Style_css%>" rel="stylesheet" type="text/css">
<table width="760" align="center" border="0" cellpadding="3" cellspacing="0">
  <tr class="navsub">
    <td><a href="index.aspx">首页</a> | <a href="guest.aspx">留言本</a> | <a href="user_manage.aspx">用户中心</a> | <a href="p_about.aspx">关于我们</a>
      <asp:Label id="Label1" runat="server"> | <a href="user_login.aspx">登录</a></asp:Label>
      <asp:Label id="Label3" runat="server"> | <a href="reg.aspx">注册</a></asp:Label></td>
  </tr>
</table>
