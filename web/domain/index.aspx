<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.BlankPage" %>
<html><head><title>域名注册</title></head>
<body>
<h3>域名注册</h3>
<a href="DomainSelectionPage.aspx">域名查询</a> |
<a href="DomainSearchType0Page.aspx">英文域名</a> |
<a href="DomainSearchType1Page.aspx">中文域名</a> |
<a href="DomainSearchTwoRootsPage.aspx">国内域名</a> |
<a href="DomainSearchButtonPage.aspx">快速查询</a><br>
<a href="LoginPage.aspx">代理登录</a> |
<a href="LoginPage2.aspx">会员登录</a> |
<a href="AgentRegistrationPage.aspx">申请代理</a> |
<a href="PersonalityFormPage.aspx">个性化需求</a> |
<a href="ChatPage.aspx">在线客服</a> |
<a href="003.aspx">购物车</a> |
<a href="admin/AdminLoginPage.aspx">管理</a>
</body></html>
