<%@ Page Language="c#" Inherits="teldanor.admin_loginout" %>
