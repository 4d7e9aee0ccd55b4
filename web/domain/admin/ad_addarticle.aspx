<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.admin.ad_addarticle" %>
<html><head><title>添加文章</title></head>
<body>
<form runat="server">
标题 <asp:TextBox id="title" runat="server" /><br>
分类 <asp:DropDownList id="art_class" runat="server" /><br>
内容 <asp:TextBox id="content" TextMode="MultiLine" runat="server" /><br>
日期 <asp:Label id="Label1" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="../images/submit.gif" AlternateText="添加" runat="server" />
</form>
</body></html>
