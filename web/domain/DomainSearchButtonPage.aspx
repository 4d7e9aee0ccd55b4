<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.DomainSearchButtonPage" %>
<html><head><title>域名查询</title></head>
<body>
<form runat="server">
域名 www.<input type="text" id="txtDomain" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="txtDomain" ErrorMessage="请输入域名" runat="server" />
<input type="checkbox" id="Checkbox1" value=".com" runat="server" />.com
<input type="checkbox" id="Checkbox2" value=".net" runat="server" />.net
<input type="checkbox" id="Checkbox3" value=".org" runat="server" />.org
<asp:ImageButton id="ImageButton1" ImageUrl="images/search.gif" AlternateText="查询" runat="server" />
</form>
</body></html>
