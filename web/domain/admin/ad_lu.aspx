<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_lu" %>
<html><head><title>收款录入</title></head>
<body>
<form runat="server">
帐号 <asp:TextBox id="account" runat="server" /><br>
到帐日期 <asp:TextBox id="TextBox2" runat="server" /><br>
金额 <asp:TextBox id="money" runat="server" /><br>
方式 <asp:TextBox id="way" runat="server" /><br>
用途 <asp:TextBox id="usefor" runat="server" /><br>
录入日期 <asp:TextBox id="lu_date" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="../images/submit.gif" AlternateText="录入" runat="server" />
</form>
</body></html>
