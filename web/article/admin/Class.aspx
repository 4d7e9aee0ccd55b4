<%@ Page Language="C#" Inherits="Article.Admin.Class" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>分类管理</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>分类管理</h3>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="classID" OnEditCommand="MyDataGrid_Edit" OnCancelCommand="MyDataGrid_Cancel" OnUpdateCommand="MyDataGrid_Update" OnDeleteCommand="MyDataGrid_Delete">
<Columns>
<asp:BoundColumn DataField="classID" HeaderText="ID" ReadOnly="true" />
<asp:BoundColumn DataField="class" HeaderText="分类" />
<asp:BoundColumn DataField="orderID" HeaderText="排序" />
<asp:EditCommandColumn EditText="编辑" CancelText="取消" UpdateText="保存" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns>
</asp:DataGrid>
</form>
</body></html>
