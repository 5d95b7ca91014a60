<%@ Control Language="c#" Inherits="teldanor.user_left" %>
<asp:Label id="Label2" runat="server" Visible="false" /><br>
<asp:Label id="Label1" runat="server" Visible="false"><a href="user_user.aspx">个人资料</a> | <a href="user_info.aspx">我的作品</a> | <a href="user_info_add.aspx">发布作品</a> | <a href="user_vote.aspx">我的投票</a></asp:Label>
<asp:Label id="Label4" runat="server" Visible="false"> | <a href="user_loginout.aspx">退出</a></asp:Label>
