<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_dellu" %>
<html><head><title>ad_dellu</title></head>
<body>

</body></html>
