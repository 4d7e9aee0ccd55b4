<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.DropdownTestPage" %>
<html><head><title>测试</title></head>
<body>
<h3>测试</h3>
<form runat="server">
<asp:DropDownList id="CountryDropdown" runat="server"><asp:ListItem>中国</asp:ListItem><asp:ListItem>日本</asp:ListItem><asp:ListItem>美国</asp:ListItem></asp:DropDownList>
<asp:Button id="Button1" Text="测试" runat="server" />
</form>
</body></html>
