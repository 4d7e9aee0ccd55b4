<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ProductAddPage" %>
<html><head><title>添加产品</title></head>
<body>
<form runat="server">
产品代码 <asp:TextBox id="sp_code" runat="server" /><br>
名称 <asp:TextBox id="sp_name" runat="server" /><br>
说明 <asp:TextBox id="explain" runat="server" /><br>
价格 <asp:TextBox id="price" runat="server" /><br>
单位 <asp:TextBox id="p_unit" runat="server" /><br>
类型 <asp:DropDownList id="type" runat="server"><asp:ListItem>域名</asp:ListItem><asp:ListItem>空间</asp:ListItem><asp:ListItem>邮局</asp:ListItem></asp:DropDownList><br>
<asp:Button id="Button1" Text="添加" runat="server" />
</form>
</body></html>
