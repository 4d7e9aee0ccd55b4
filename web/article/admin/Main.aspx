<%@ Page Language="C#" Inherits="Article.Admin.Main" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>欢迎使用新闻管理系统</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>欢迎使用新闻管理系统</h3>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
