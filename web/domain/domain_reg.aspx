<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.domain_reg" %>
<html><head><title>domain_reg</title></head>
<body>
<asp:Label id="Label1" runat="server" />
</body></html>
