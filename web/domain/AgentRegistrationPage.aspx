<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.AgentRegistrationPage" %>
<html><head><title>申请代理</title></head>
<body>
<form runat="server">
<asp:Panel id="Panel1" runat="server">请先登录：<br>
帐号 <asp:TextBox id="account" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="account" ErrorMessage="必填" runat="server" /><br>
密码 <asp:TextBox id="pass" TextMode="Password" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="pass" ErrorMessage="必填" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/next.gif" AlternateText="下一步" runat="server" />
<asp:Label id="Label1" Visible="false" Text="帐号或密码错误" runat="server" />
</asp:Panel>
<asp:Panel id="Panel2" Visible="false" runat="server">
<asp:RadioButton id="RadioButton1" GroupName="level" Text="普通代理" Checked="true" runat="server" />
<asp:RadioButton id="RadioButton2" GroupName="level" Text="中级代理" runat="server" />
<asp:RadioButton id="RadioButton3" GroupName="level" Text="高级代理" runat="server" /><br>
姓名 <asp:TextBox id="name" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator3" ControlToValidate="name" ErrorMessage="必填" runat="server" /><br>
身份证号 <asp:TextBox id="id_number" runat="server" /><br>
单位 <asp:TextBox id="unit" runat="server" /><br>
电话 <asp:TextBox id="tel" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator4" ControlToValidate="tel" ErrorMessage="必填" runat="server" /><br>
手机/传真 <asp:TextBox id="mobile_fax" runat="server" /><br>
Email <asp:TextBox id="email" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator5" ControlToValidate="email" ErrorMessage="必填" runat="server" /><br>
地址 <asp:TextBox id="address" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator6" ControlToValidate="address" ErrorMessage="必填" runat="server" /><br>
邮编 <asp:TextBox id="post" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator7" ControlToValidate="post" ErrorMessage="必填" runat="server" /><br>
网站 <asp:TextBox id="website" runat="server" /><br>
说明 <asp:TextBox id="explain" runat="server" /><br>
<asp:ImageButton id="ImageButton2" ImageUrl="images/submit.gif" AlternateText="提交申请" runat="server" />
</asp:Panel>
<asp:Panel id="Panel3" Visible="false" runat="server">您的代理申请已提交，谢谢！</asp:Panel>
</form>
</body></html>
