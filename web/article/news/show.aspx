<%@ Page Language="C#" Inherits="Article.Show" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3><asp:Label id="TitleLabel" runat="server" /></h3>
<div>时间：<asp:Label id="TimeLabel" runat="server" /> 作者：<asp:Label id="AuthorLabel" runat="server" /> 来源：<asp:Label id="SourceLabel" runat="server" /> 点击：<asp:Label id="HitsLabel" runat="server" /></div>
<div><asp:Label id="BodyLabel" runat="server" /></div>
<p>上一篇：<asp:HyperLink id="PreviousLink" Text="没有了" runat="server" /><br>
下一篇：<asp:HyperLink id="NextLink" Text="没有了" runat="server" /></p>
<p><a href="remark.aspx?ID=<%= ArticleID %>">查看评论</a> | <a href="mail.aspx">推荐给朋友</a></p>
<p>相关新闻：<br><asp:Label id="RelateLabel" runat="server" /><asp:Label id="AllRelate" runat="server" /></p>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
