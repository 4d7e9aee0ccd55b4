<%@ Page Language="C#" Inherits="Article.Admin.ResetNum" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>重新统计</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>重新统计</h3>
<asp:Label id="myLabel" runat="server" />
<form id="MyForm" runat="server">重新统计所有分类、二级分类、专题的新闻数。
<asp:Button id="Submit" Text="开始统计" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
