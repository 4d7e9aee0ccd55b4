<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.DomainSearchTwoRootsPage" %>
<html><head><title>域名查询</title></head>
<body>
<form runat="server">
域名 www.<input type="text" id="txtDomain" runat="server" />
<input type="checkbox" id="Checkbox1" value=".com.cn" runat="server" />.com.cn
<input type="checkbox" id="Checkbox2" value=".net.cn" runat="server" />.net.cn
<input type="image" id="Image1" src="images/search.gif" alt="查询" runat="server" />
</form>
</body></html>
