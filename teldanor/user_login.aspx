<%@ Page Language="c#" Inherits="teldanor.user_login" %>
<html>
<head><meta charset="utf-8"><title>用户登录</title>
<script>
function checkEmpty() {
  if (document.getElementById("Textbox1").value == "" || document.getElementById("Textbox2").value == "") { alert("请输入用户名和密码"); return false; }
  return true;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
用户名 <asp:TextBox id="Textbox1" runat="server" /><br>
密码 <asp:TextBox id="Textbox2" runat="server" TextMode="Password" /><br>
<input id="Submit1" type="submit" value="登录" runat="server"> <a href="reg.aspx">注册</a>
</form>
</body>
</html>
