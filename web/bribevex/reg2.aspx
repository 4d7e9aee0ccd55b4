<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.CaptchaPage" %>
<html><head><title>认证码</title></head>
<body>
<h3>认证码</h3>
<form runat="server">
<asp:Image id="Image1" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="确定" runat="server" />
<asp:ImageButton id="ImageButton2" ImageUrl="images/imagebutton2.gif" AlternateText="刷新" runat="server" />

</form>
</body></html>
