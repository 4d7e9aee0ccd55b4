<%@ Page Language="C#" Inherits="Article.TopicList" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>专题列表</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3><asp:Label id="NameLabel" runat="server" /></h3>
<% GetList(); %>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
