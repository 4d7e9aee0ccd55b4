<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.BlankPage" %>
<html><head><title>购物车</title></head>
<body>
<h3>购物车</h3>
<table border="1">
<tr><th>产品代码</th><th>域名</th><th>数量</th><th></th></tr>
<% int total = Convert.ToInt32(Session["total"]);
   for (int n = 1; n <= total; n++) {
     if (Session["id" + n] == null) continue; %>
<tr><td><%= Session["id" + n] %></td><td><%= HttpUtility.HtmlEncode(Convert.ToString(Session["root" + n])) %></td><td><%= Session["num" + n] %></td><td><a href="delitem.aspx?id=<%= n %>">删除</a></td></tr>
<% } %>
</table>
<a href="clearCart.aspx">清空购物车</a> <a href="index.aspx">继续选购</a>
</body></html>
