<%@ Page Language="C#" Inherits="Article.Admin.Login" %>
<html><head><title>管理登录</title><link rel="stylesheet" href="style.css"></head>
<body>
<form runat="server">
用户名 <asp:TextBox id="Username" runat="server" /><br>
密　码 <asp:TextBox id="Password" TextMode="Password" runat="server" /><br>
<asp:Button id="Submit" Text="登录" OnClick="Submit_OnClick" runat="server" />
<asp:Label id="Label1" runat="server" />
</form>
</body></html>
