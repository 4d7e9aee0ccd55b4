<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.BlankPage2" %>
<html><head><title>购物车</title></head>
<body>
购物车是空的。<a href="index.aspx">返回首页</a>
</body></html>
