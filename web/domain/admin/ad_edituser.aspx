<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_edituser" %>
<html><head><title>编辑用户</title></head>
<body>
<form runat="server">
帐号 <asp:TextBox id="account" runat="server" /><br>
密码 <asp:TextBox id="pass" runat="server" /><br>
问题 <asp:TextBox id="question" runat="server" /><br>
答案 <asp:TextBox id="reply" runat="server" /><br>
姓名 <asp:TextBox id="name" runat="server" /><br>
英文名 <asp:TextBox id="ename" runat="server" /><br>
单位 <asp:TextBox id="unit" runat="server" /><br>
英文单位 <asp:TextBox id="eunit" runat="server" /><br>
单位拼音 <asp:TextBox id="unit_py" runat="server" /><br>
单位简称 <asp:TextBox id="unit_abr" runat="server" /><br>
<asp:RadioButton id="male" GroupName="sex" Text="先生" runat="server" /><asp:RadioButton id="female" GroupName="sex" Text="女士" runat="server" /><br>
省份 <asp:TextBox id="province" runat="server" /><br>
城市 <asp:TextBox id="city" runat="server" /><br>
英文城市 <asp:TextBox id="ecity" runat="server" /><br>
地址 <asp:TextBox id="address" runat="server" /><br>
英文地址 <asp:TextBox id="eaddress" runat="server" /><br>
邮编 <asp:TextBox id="post" runat="server" /><br>
手机 <asp:TextBox id="mobile" runat="server" /><br>
电话 <asp:TextBox id="tel" runat="server" /><br>
传真 <asp:TextBox id="fax" runat="server" /><br>
Email <asp:TextBox id="email" runat="server" /><br>
级别 <asp:TextBox id="slevel" runat="server" /><br>
注册日期 <asp:TextBox id="reg_date" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="../images/submit.gif" AlternateText="保存" runat="server" />
</form>
</body></html>
