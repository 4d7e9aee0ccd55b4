<%@ Page Language="C#" Inherits="Article.Admin.User" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>管理员</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>管理员</h3>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="id" OnEditCommand="MyDataGrid_Edit" OnCancelCommand="MyDataGrid_Cancel" OnDeleteCommand="MyDataGrid_Delete">
<Columns>
<asp:BoundColumn DataField="username" HeaderText="用户名" />
<asp:TemplateColumn HeaderText="级别"><ItemTemplate><%# GetUserClass(DataBinder.Eval(Container.DataItem, "flag").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" CancelText="取消" UpdateText="" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns>
</asp:DataGrid>
</form>
</body></html>
