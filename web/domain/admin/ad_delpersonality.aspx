<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_delpersonality" %>
<html><head><title>ad_delpersonality</title></head>
<body>

</body></html>
