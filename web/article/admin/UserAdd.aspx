<%@ Page Language="C#" Inherits="Article.Admin.UserAdd" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>添加管理员</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>添加管理员</h3>
<asp:Label id="myLabel" runat="server" />
<form id="MyForm" runat="server">
用户名 <asp:TextBox id="Username" runat="server" /> <asp:RequiredFieldValidator ControlToValidate="Username" ErrorMessage="必填" runat="server" /><br>
密码 <asp:TextBox id="Password" TextMode="Password" runat="server" /><br>
确认 <asp:TextBox id="Password1" TextMode="Password" runat="server" /> <asp:CompareValidator ControlToValidate="Password1" ControlToCompare="Password" ErrorMessage="两次密码不同" runat="server" /><br>
级别 <asp:DropDownList id="UserClass" runat="server"><asp:ListItem Value="1">系统管理员</asp:ListItem><asp:ListItem Value="2">新闻管理员</asp:ListItem><asp:ListItem Value="3">新闻录入员</asp:ListItem></asp:DropDownList><br>
<asp:Button id="Submit" Text="添加" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
