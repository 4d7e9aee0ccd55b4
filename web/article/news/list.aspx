<%@ Page Language="C#" Inherits="Article.List" %>
<%@ Register TagPrefix="news" TagName="Top" Src="ControlTop.ascx" %>
<%@ Register TagPrefix="news" TagName="SubBar" Src="ControlSubBar.ascx" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻列表</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3><asp:Label id="NameLabel" runat="server" /></h3>
<news:SubBar Divider=" | " runat="server" />
<table width="100%"><tr><td valign="top">
<% GetList(); %>
</td><td valign="top" width="25%">
<b>本类最新</b><br><news:Top TopType="new" runat="server" />
<b>本类热门</b><br><news:Top TopType="hot" runat="server" />
<b>本类今日热门</b><br><news:Top TopType="dayhot" runat="server" />
<b>本类本周热门</b><br><news:Top TopType="weekhot" runat="server" />
</td></tr></table>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
