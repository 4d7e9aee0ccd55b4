<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.delitem" %>
<html><head><title>delitem</title></head>
<body>

</body></html>
