<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delagent" %>
<html><head><title>ad_delagent</title></head>
<body>

</body></html>
