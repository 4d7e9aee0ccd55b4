<%@ Page Language="C#" Inherits="Article.Admin.NclassAdd" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>添加二级分类</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>添加二级分类</h3>
<asp:Label id="myLabel" runat="server" />
<form id="MyForm" runat="server">
名称 <asp:TextBox id="NClassName" runat="server" /><br>
所属分类 <asp:DropDownList id="ClassID" runat="server" /><br>
排序 <asp:TextBox id="NOrderID" Text="0" runat="server" /><br>
<asp:Button id="Submit" Text="添加" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
