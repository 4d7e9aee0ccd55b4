<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.SessionGuardPage" %>
<html><head><title>收款记录</title></head>
<body>
<h3>收款记录</h3>
<a href="001.aspx">用户</a> | <a href="002.aspx">个性化需求</a> | <a href="003.aspx">订单</a> | <a href="004.aspx">汇款通知</a> | <a href="005.aspx">收款记录</a> | <a href="006.aspx">代理申请</a> | <a href="007.aspx">文章</a> | <a href="008.aspx">错误报告</a> | <a href="009.aspx">建议</a> | <a href="ad_class.aspx">文章分类</a> | <a href="ad_addarticle.aspx">添加文章</a> | <a href="ProductAddPage.aspx">添加产品</a> | <a href="ChangePasswordPage.aspx">修改密码</a>
<table border="1">
<tr><th>帐号</th><th>金额</th><th>收款日期</th><th>用途</th><th></th></tr>
<% foreach (System.Data.DataRow row in Rows("select id, account, money, get_date, usefor from money_get").Rows) { %>
<tr><td><%: row["account"] %></td><td><%: row["money"] %></td><td><%: row["get_date"] %></td><td><%: row["usefor"] %></td><td><a href="ad_dellu.aspx?id=<%= row["id"] %>">删除</a></td></tr>
<% } %>
</table>
</body></html>
