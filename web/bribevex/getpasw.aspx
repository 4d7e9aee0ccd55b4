<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.getpasw" %>
<html><head><title>找回密码</title></head>
<body>
<h3>找回密码</h3>
<form runat="server">
真实姓名 <input type="text" id="name" runat="server" /><br>
邮件地址 <input type="text" id="mail" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="mail" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" ControlToValidate="mail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件地址格式不对" Display="Dynamic" runat="server" />
<input type="submit" id="Submit1" value="发送密码" runat="server" />
</form>
</body></html>
