<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_editorder" %>
<html><head><title>编辑订单</title></head>
<body>
<form runat="server">
订单号 <asp:Label id="order_number" runat="server" /> 日期 <asp:Label id="order_date" runat="server" /> 帐号 <asp:Label id="account" runat="server" /><br>
状态 <asp:TextBox id="state" runat="server" /><br>
付款方式 <asp:TextBox id="way" runat="server" /><br>
说明 <asp:TextBox id="explain" runat="server" /><br>
域名 <asp:TextBox id="domain" runat="server" /><br>
FTP 用户 <asp:TextBox id="ftpname" runat="server" /><br>
FTP 密码 <asp:TextBox id="ftppass" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="../images/submit.gif" AlternateText="保存" runat="server" />
</form>
</body></html>
