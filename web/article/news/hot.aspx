<%@ Page Language="C#" Inherits="Article.Hot" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>热门评论</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
