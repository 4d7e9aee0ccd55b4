<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delclass" %>
<html><head><title>ad_delclass</title></head>
<body>

</body></html>
