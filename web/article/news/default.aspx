<%@ Page Language="C#" Inherits="Article.Default" %>
<%@ Register TagPrefix="news" TagName="Nav" Src="ControlNav.ascx" %>
<%@ Register TagPrefix="news" TagName="Top" Src="ControlTop.ascx" %>
<%@ Register TagPrefix="news" TagName="SearchBar" Src="ControlSearchBar.ascx" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻首页</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<table width="100%"><tr><td valign="top" width="25%">
<b>分类导航</b><br><news:Nav runat="server" />
<b>最新新闻</b><br><news:Top TopType="new" TopNum="10" Length="16" runat="server" />
<b>热门新闻</b><br><news:Top TopType="hot" TopNum="10" Length="16" runat="server" />
</td><td valign="top">
<news:SearchBar runat="server" />
<h4><img src="pic/headline.gif"> 头条新闻</h4>
<% Headline(10, 20); %>
<h4><img src="pic/ImgNews.gif"> 图片新闻</h4>
<% ImgHeadline(4, "horizon", 120); %>
<h4>新闻分类</h4>
<% NavList(2); %>
</td></tr></table>
<a href="imgindex.aspx">图片新闻</a> | <a href="topicindex.aspx">专题</a> | <a href="hot.aspx">热门评论</a>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
