<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.LoginPage" %>
<html><head><title>代理登录</title></head>
<body>
<form runat="server">
帐号 <asp:TextBox id="account" runat="server" /><br>
密码 <asp:TextBox id="pass" TextMode="Password" runat="server" /><br>
<asp:ImageButton id="LogBtn" ImageUrl="images/login.gif" AlternateText="登录" runat="server" />
</form>
</body></html>
