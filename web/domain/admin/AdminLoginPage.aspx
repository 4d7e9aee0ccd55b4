<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.AdminLoginPage" %>
<html><head><title>管理登录</title></head>
<body>
<form runat="server">
管理密码 <asp:TextBox id="pass" TextMode="Password" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="../images/login.gif" AlternateText="登录" runat="server" />
<asp:Label id="Label1" runat="server" />
</form>
</body></html>
