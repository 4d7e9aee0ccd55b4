<%@ Page Language="C#" Inherits="Article.Admin.ClassAdd" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>添加分类</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>添加分类</h3>
<asp:Label id="myLabel" Visible="false" runat="server" />
<form id="MyForm" runat="server">
名称 <asp:TextBox id="ClassName" runat="server" /> <asp:RequiredFieldValidator ControlToValidate="ClassName" ErrorMessage="必填" runat="server" /><br>
排序 <asp:TextBox id="OrderID" Text="0" runat="server" /><br>
<asp:Button id="Submit" Text="添加" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
