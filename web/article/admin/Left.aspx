<%@ Page Language="C#" Inherits="Article.Admin.Left" %>
<html><head><title>管理菜单</title><link rel="stylesheet" href="style.css"></head>
<body>
<h3>管理菜单</h3>
<% if (userclass > 0) { %>
<a href="ArticleAdd.aspx" target="main">添加新闻</a><br>
<a href="Upload.aspx" target="main">上传文件</a><br>
<% } if (userclass == Talradex_Admin_Class.SuperAdmin || userclass == Talradex_Admin_Class.Admin) { %>
<a href="Article.aspx" target="main">新闻管理</a><br>
<% } if (userclass == Talradex_Admin_Class.SuperAdmin) { %>
<a href="Class.aspx" target="main">分类管理</a><br>
<a href="ClassAdd.aspx" target="main">添加分类</a><br>
<a href="Nclass.aspx" target="main">二级分类管理</a><br>
<a href="NclassAdd.aspx" target="main">添加二级分类</a><br>
<a href="ResetNum.aspx" target="main">重新统计</a><br>
<a href="Config.aspx" target="main">系统设置</a><br>
<a href="User.aspx" target="main">管理员</a><br>
<a href="UserAdd.aspx" target="main">添加管理员</a><br>
<a href="Chang.aspx" target="main">修改用户名和密码</a><br>
<% } %>
</body></html>
