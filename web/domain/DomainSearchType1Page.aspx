<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.DomainSearchType1Page" %>
<html><head><title>域名查询</title></head>
<body>
<form runat="server">
域名 www.<input type="text" id="txtDomain" runat="server" />
<input type="checkbox" id="Checkbox1" value=".中国" runat="server" />.中国
<input type="checkbox" id="Checkbox2" value=".网络" runat="server" />.网络
<input type="checkbox" id="Checkbox3" value=".公司" runat="server" />.公司
<input type="image" id="Image1" src="images/search.gif" alt="查询" runat="server" />
</form>
</body></html>
