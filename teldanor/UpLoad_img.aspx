<%@ Page Language="c#" Inherits="teldanor.UpLoad_img" %>
<html>
<head><meta charset="utf-8"><title>上传图片</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
  <input type="file" id="src" runat="server">
  <asp:Button id="btnUpload" runat="server" Text="上传" />
</form>
</body>
</html>
