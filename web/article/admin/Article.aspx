<%@ Page Language="C#" Inherits="Article.Admin.Article" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>新闻管理</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>新闻管理</h3>
<asp:Label id="myLabel" runat="server" />
<form method="get" action="Article.aspx">搜索 <input name="keyword"> <select name="where"><option value="title">标题</option><option value="content">内容</option><option value="writer">作者</option></select> <input type="submit" value="搜索"></form>
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="articleID" OnDeleteCommand="MyDataGrid_Delete">
<Columns>
<asp:TemplateColumn HeaderText="标题"><ItemTemplate><%# TitleUrl(HttpUtility.HtmlEncode((string)DataBinder.Eval(Container.DataItem, "title")), (int)DataBinder.Eval(Container.DataItem, "articleID"), (bool)DataBinder.Eval(Container.DataItem, "ImgNews"), (bool)DataBinder.Eval(Container.DataItem, "Headline")) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="class" HeaderText="分类" />
<asp:HyperLinkColumn Text="评论" DataNavigateUrlField="articleID" DataNavigateUrlFormatString="Remark.aspx?id={0}" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns>
</asp:DataGrid>
</form>
<asp:Label id="PageList" runat="server" />
</body></html>
