<%@ Page Language="C#" Inherits="Article.Mail" %>
<html><head><title>推荐给朋友</title><link rel="stylesheet" href="style.css"></head>
<body>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
您的名字 <asp:TextBox id="UserName" runat="server" /><br>
您的邮箱 <asp:TextBox id="MailFrom" runat="server" /><br>
朋友邮箱 <asp:TextBox id="MailTo" runat="server" /><br>
抄送 <asp:TextBox id="MailCc" runat="server" /><br>
<input type="hidden" id="Url" runat="server" />
<asp:Button id="Submit" Text="发送" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
