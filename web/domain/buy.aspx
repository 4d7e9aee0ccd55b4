<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.buy" %>
<html><head><title>buy</title></head>
<body>

</body></html>
