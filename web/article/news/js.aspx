<%@ Page Language="C#" Inherits="Article.ArticleListPage" ContentType="application/x-javascript" %>
