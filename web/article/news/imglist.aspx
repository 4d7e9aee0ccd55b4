<%@ Page Language="C#" Inherits="Article.ImgList" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>图片新闻列表</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3><asp:Label id="NameLabel" runat="server" /></h3>
<% ImgClassList(); %>
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
