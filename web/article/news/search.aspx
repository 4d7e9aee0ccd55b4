<%@ Page Language="C#" Inherits="Article.Search" %>
<%@ Register TagPrefix="news" TagName="SearchBar" Src="ControlSearchBar.ascx" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻搜索</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<news:SearchBar runat="server" />
<p><asp:Label id="myLabel" runat="server" /></p>
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
