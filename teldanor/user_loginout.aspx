<%@ Page Language="c#" Inherits="teldanor.user_loginout" %>
