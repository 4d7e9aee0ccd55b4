<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_deluser" %>
<html><head><title>ad_deluser</title></head>
<body>

</body></html>
