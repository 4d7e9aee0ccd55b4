<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.index" %>
<html><head><title>网上商城</title></head>
<body>
<h3>网上商城</h3>
<form runat="server">
会员登录：<br>
邮件 <input type="text" id="mail" runat="server" /><br>
密码 <input type="password" id="pasw" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="登录" runat="server" />
<asp:ImageButton id="ImageButton2" ImageUrl="images/imagebutton2.gif" AlternateText="注册" runat="server" />
<a href="getpasw.aspx">忘记密码</a><br>
商品搜索：<input type="text" id="fkey" runat="server" />
<asp:DropDownList id="bigkind" runat="server" />
<asp:DropDownList id="dp2" runat="server" />
<asp:ImageButton id="ImageButton3" ImageUrl="images/imagebutton3.gif" AlternateText="搜索" runat="server" />
</form>
</body></html>
