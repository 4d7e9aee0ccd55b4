<%@ Page Language="C#" Inherits="Article.Admin.Nclass" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>二级分类管理</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>二级分类管理</h3>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="NclassID" AllowPaging="true" OnEditCommand="MyDataGrid_Edit" OnDeleteCommand="MyDataGrid_Delete" OnPageIndexChanged="MyDataGrid_Page">
<Columns>
<asp:BoundColumn DataField="Nclass" HeaderText="二级分类" />
<asp:BoundColumn DataField="class" HeaderText="所属分类" />
<asp:BoundColumn DataField="NorderID" HeaderText="排序" />
<asp:ButtonColumn Text="修改" CommandName="Edit" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns>
</asp:DataGrid>
<table id="UpdateNclass" visible="false" runat="server"><tr><td>
名称 <asp:TextBox id="NClassName" runat="server" />
所属分类 <asp:DropDownList id="ClassID" runat="server" />
排序 <asp:TextBox id="NorderID" runat="server" />
<input type="hidden" id="NclassID" runat="server" />
<asp:Button id="Submit" Text="保存" OnClick="Submit_OnClick" runat="server" />
</td></tr></table>
</form>
</body></html>
