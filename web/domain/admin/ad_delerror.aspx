<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delerror" %>
<html><head><title>ad_delerror</title></head>
<body>

</body></html>
