<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ChangePasswordPage" %>
<html><head><title>修改密码</title></head>
<body>
<form runat="server">
新密码 <asp:TextBox id="newpass" TextMode="Password" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="newpass" ErrorMessage="必填" runat="server" /><br>
确认 <asp:TextBox id="passconfirm" TextMode="Password" runat="server" /> <asp:CompareValidator id="CompareValidator1" ControlToValidate="passconfirm" ControlToCompare="newpass" ErrorMessage="两次密码不同" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="../images/submit.gif" AlternateText="修改" runat="server" />
</form>
</body></html>
