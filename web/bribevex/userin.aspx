<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.userin" %>
<html><head><title>会员登录</title></head>
<body>
<h3>会员登录</h3>
<form runat="server">
邮件地址 <input type="text" id="mail" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="mail" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" ControlToValidate="mail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件地址格式不对" Display="Dynamic" runat="server" />
密码 <input type="password" id="pasw" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="pasw" ErrorMessage="必填" Display="Dynamic" runat="server" />
认证码 <input type="text" id="checkid" runat="server" /> <asp:Image id="Image1" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="登录" runat="server" />
<asp:ImageButton id="ImageButton2" ImageUrl="images/imagebutton2.gif" AlternateText="注册" CausesValidation="false" runat="server" />

</form>
</body></html>
