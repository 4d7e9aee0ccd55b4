<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delorder" %>
<html><head><title>ad_delorder</title></head>
<body>

</body></html>
