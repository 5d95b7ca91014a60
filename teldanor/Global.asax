<%@ Application Inherits="webUI.Global" %>
