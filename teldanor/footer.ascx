<%@ Control Language="c#" Inherits="teldanor.footer" %>
<table width="760" align="center" border="0"><tr><td align="center"><asp:Label id="Label1" runat="server" /></td></tr></table>
