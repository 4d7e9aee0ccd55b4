<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delmoney_send" %>
<html><head><title>ad_delmoney_send</title></head>
<body>

</body></html>
