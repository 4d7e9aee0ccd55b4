<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.regend" %>
<html><head><title>注册成功</title></head>
<body>
<h3>注册成功</h3>
邮件地址：<%= HttpUtility.HtmlEncode(getmail) %><br>
密码：<%= HttpUtility.HtmlEncode(getpasw) %><br>
姓名：<%= HttpUtility.HtmlEncode(getname) %> <%= getsex %><br>
备用邮件：<%= HttpUtility.HtmlEncode(getcmail) %><br>
手机：<%= HttpUtility.HtmlEncode(getmobile) %><br>
电话：<%= HttpUtility.HtmlEncode(getphone) %><br>
传真：<%= HttpUtility.HtmlEncode(getfax) %><br>
国家/地区：<%= HttpUtility.HtmlEncode(getland) %><br>
地址：<%= HttpUtility.HtmlEncode(getaddr) %> <%= HttpUtility.HtmlEncode(getpost) %><br>
会员号：<%= getmoveid %><br>
<a href="index.aspx">返回首页</a>
</body></html>
