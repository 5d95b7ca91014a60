<%@ Page Language="c#" Inherits="teldanor.admin_index_left" %>
<html>
<head><meta charset="utf-8"></head>
<body>
管理员：<asp:Label id="Label1" runat="server" />
<ul>
<li><a href="admin_admin.aspx" target="main">管理员列表</a></li>
<li><a href="admin_admin_add.aspx" target="main">添加管理员</a></li>
<li><a href="admin_modify_password.aspx" target="main">修改密码</a></li>
<li><a href="admin_class.aspx" target="main">分类管理</a></li>
<li><a href="admin_class_add.aspx" target="main">添加分类</a></li>
<li><a href="admin_info.aspx" target="main">作品管理</a></li>
<li><a href="admin_recycle.aspx" target="main">回收站</a></li>
<li><a href="admin_reply.aspx" target="main">评论管理</a></li>
<li><a href="admin_vote.aspx" target="main">投票管理</a></li>
<li><a href="admin_user.aspx" target="main">用户管理</a></li>
<li><a href="admin_guest.aspx" target="main">留言管理</a></li>
<li><a href="admin_contactus.aspx" target="main">联系信息</a></li>
<li><a href="admin_setup.aspx" target="main">网站设置</a></li>
<li><a href="admin_placard.aspx" target="main">公告</a></li>
<li><a href="admin_link.aspx" target="main">友情链接</a></li>
<li><a href="admin_copyright.aspx" target="main">版权信息</a></li>
<li><a href="admin_loginout.aspx" target="main">退出</a></li>
</ul>
</body>
</html>
