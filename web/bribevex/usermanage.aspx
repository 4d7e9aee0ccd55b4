<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.usermanage" %>
<html><head><title>会员中心</title></head>
<body>
<h3>会员中心</h3>
欢迎您，<%= HttpUtility.HtmlEncode(Convert.ToString(Session["mail"])) %>！<a href="index.aspx">返回首页</a>
</body></html>
