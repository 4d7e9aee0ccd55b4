<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.ChatPage" %>
<html><head><title>在线客服</title></head>
<body>
<form runat="server">
<asp:TextBox id="TextBox1" TextMode="MultiLine" Rows="15" Columns="60" ReadOnly="true" runat="server" /><br>
<asp:TextBox id="MsgBox" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="images/send.gif" AlternateText="发送" runat="server" />
<input type="image" id="Image1" src="images/leave.gif" alt="离开" runat="server" />
</form>
</body></html>
