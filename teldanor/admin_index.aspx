<%@ Page Language="c#" Inherits="teldanor.admin_index" %>
<html>
<head><meta charset="utf-8"><title>管理后台</title></head>
<frameset rows="60,*">
  <frame name="top" src="admin_index_top.aspx">
  <frameset cols="180,*">
    <frame name="left" src="admin_index_left.aspx">
    <frame name="main" src="admin_index_main.aspx">
  </frameset>
</frameset>
</html>
