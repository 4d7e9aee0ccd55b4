<%@ Page Language="C#" Inherits="Article.Admin.Remark" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>评论管理</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>评论管理</h3>
<asp:Label id="myLabel" runat="server" />
<form method="get" action="Remark.aspx"><input type="hidden" name="id" value="<%= articleid %>">搜索 <input name="keyword"> <select name="where"><option value="body">内容</option><option value="username">姓名</option></select> <input type="submit" value="搜索"></form>
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="remarkID" OnDeleteCommand="MyDataGrid_Delete">
<Columns>
<asp:BoundColumn DataField="body" HeaderText="内容" />
<asp:BoundColumn DataField="username" HeaderText="姓名" />
<asp:BoundColumn DataField="ip" HeaderText="IP" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns>
</asp:DataGrid>
</form>
<asp:Label id="PageList" runat="server" />
</body></html>
