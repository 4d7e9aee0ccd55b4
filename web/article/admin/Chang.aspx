<%@ Page Language="C#" Inherits="Article.Admin.Chang" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>修改用户名和密码</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>修改用户名和密码</h3>
<form runat="server">
用户名 <asp:TextBox id="Username" runat="server" /><br>
旧密码 <asp:TextBox id="oldPassword" TextMode="Password" runat="server" /><br>
新密码 <asp:TextBox id="Password" TextMode="Password" runat="server" /><br>
<input type="hidden" id="oldUsername" runat="server" />
<asp:Button id="Submit" Text="修改" OnClick="Submit_OnClick" runat="server" />
<asp:Label id="Label1" runat="server" />
</form>
</body></html>
