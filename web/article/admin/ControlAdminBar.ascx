<%@ Control Language="C#" Inherits="ControlAdminBar" %>
<% if (userclass > 0) { %><div>
<a href="Main.aspx">管理首页</a> | <a href="ArticleAdd.aspx">添加新闻</a>
<% if (userclass == Talradex_Admin_Class.SuperAdmin || userclass == Talradex_Admin_Class.Admin) { %> | <a href="Article.aspx">新闻管理</a><% } %>
<% if (userclass == Talradex_Admin_Class.SuperAdmin) { %> | <a href="Class.aspx">分类</a> | <a href="Nclass.aspx">二级分类</a> | <a href="Config.aspx">设置</a> | <a href="User.aspx">管理员</a><% } %>
| <a href="../news/default.aspx" target="_blank">前台</a></div><% } %>
