<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.LoginPage2" %>
<html><head><title>会员登录</title></head>
<body>
<form runat="server">
<asp:Panel id="Panel4" runat="server">会员登录<br>
帐号 <asp:TextBox id="account1" runat="server" /> 密码 <asp:TextBox id="pass1" TextMode="Password" runat="server" />
<asp:ImageButton id="logButton" ImageUrl="images/login.gif" AlternateText="登录" CausesValidation="false" runat="server" />
</asp:Panel>
<asp:Panel id="Panel1" runat="server">忘记密码？请输入帐号：<asp:TextBox id="account" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="account" ErrorMessage="请输入帐号" runat="server" />
<asp:ImageButton id="NextBtn" ImageUrl="images/next.gif" AlternateText="下一步" runat="server" />
<asp:Label id="Label1" Visible="false" runat="server" />
</asp:Panel>
<asp:Panel id="Panel2" Visible="false" runat="server">密码提示问题：<asp:Label id="Label2" runat="server" /><br>
答案 <asp:TextBox id="reply" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="images/next.gif" AlternateText="查询密码" CausesValidation="false" runat="server" />
<asp:Label id="Label5" Visible="false" Text="答案错误" runat="server" />
</asp:Panel>
<asp:Panel id="Panel3" Visible="false" runat="server">帐号 <asp:Label id="Label3" runat="server" /> 的密码是：<asp:Label id="Label4" runat="server" /></asp:Panel>
</form>
</body></html>
