<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.BlankPage" %>
<html><head><title>高级代理专区</title></head>
<body>
<h3>高级代理专区</h3>欢迎，<%= HttpUtility.HtmlEncode(Convert.ToString(Session["username"])) %>。<a href="index.aspx">返回首页</a>
</body></html>
