<%@ Page Language="C#" Inherits="Article.ImgIndex" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>图片新闻</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
