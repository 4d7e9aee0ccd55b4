<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.clearCart" %>
<html><head><title>clearCart</title></head>
<body>

</body></html>
