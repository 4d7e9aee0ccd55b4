<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delarticle" %>
<html><head><title>ad_delarticle</title></head>
<body>

</body></html>
