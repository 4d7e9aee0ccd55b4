<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.DomainSearchType0Page" %>
<html><head><title>域名查询</title></head>
<body>
<form runat="server">
域名 www.<input type="text" id="txtDomain" runat="server" />
<input type="checkbox" id="Checkbox1" value=".com" runat="server" />.com
<input type="checkbox" id="Checkbox2" value=".net" runat="server" />.net
<input type="checkbox" id="Checkbox3" value=".org" runat="server" />.org
<input type="image" id="Image1" src="images/search.gif" alt="查询" runat="server" />
</form>
</body></html>
