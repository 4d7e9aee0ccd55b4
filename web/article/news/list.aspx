<%@ Page Language="C#" Inherits="Article.List" %>
<%@ Register TagPrefix="news" TagName="SubBar" Src="ControlSubBar.ascx" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻列表</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3><asp:Label id="NameLabel" runat="server" /></h3>
<news:SubBar Divider=" | " runat="server" />
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
