<%@ Control Language="c#" Inherits="teldanor.ReplyAd" %>
<script type="text/javascript">
function checkReplyEmpty() {
  if (document.getElementById('<%=Text2.ClientID%>').value == '' || document.getElementById('<%=TEXTAREA1.ClientID%>').value == '') {
    alert('请填写姓名和内容！');
    return false;
  }
  return true;
}
</script>
<table border="0">
  <tr><td>标题：</td><td><input type="text" id="Text1" runat="server"></td></tr>
  <tr><td>姓名：</td><td><input type="text" id="Text2" runat="server"></td></tr>
  <tr><td>内容：</td><td><textarea id="TEXTAREA1" rows="5" cols="50" runat="server"></textarea></td></tr>
  <tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server"></td></tr>
</table>
