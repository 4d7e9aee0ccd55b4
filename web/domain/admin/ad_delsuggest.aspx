<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delsuggest" %>
<html><head><title>ad_delsuggest</title></head>
<body>

</body></html>
