<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.balance1" %>
<html><head><title>结算：会员登录</title></head>
<body>
<h3>结算：会员登录</h3>
<form runat="server">
老会员：<br>
邮件地址 <input type="text" id="mail" runat="server" /><br>
密码 <input type="password" id="pasw" runat="server" /><br>
认证码 <input type="text" id="checkid" runat="server" /> <asp:Image id="Image1" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="登录" CausesValidation="false" runat="server" />
新会员：<br>
邮件地址 <input type="text" id="mail1" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="mail1" ErrorMessage="必填" Display="Dynamic" ValidationGroup="new" runat="server" />
密码 <input type="password" id="pasw1" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="pasw1" ErrorMessage="必填" Display="Dynamic" ValidationGroup="new" runat="server" />
确认密码 <input type="password" id="pasw2" runat="server" /><br>
<asp:CompareValidator id="CompareValidator1" ControlToValidate="pasw2" ControlToCompare="pasw1" ErrorMessage="两次密码不同" ValidationGroup="new" runat="server" />
<asp:ImageButton id="ImageButton2" ImageUrl="images/imagebutton2.gif" AlternateText="注册" ValidationGroup="new" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" ValidationGroup="new" runat="server" />
</form>
</body></html>
