<%@ Page Language="C#" Inherits="Article.Remark" %>
<%@ Register TagPrefix="news" TagName="Bar" Src="ControlBar.ascx" %>
<html><head><title>新闻评论</title><link rel="stylesheet" href="style.css"></head>
<body>
<news:Bar Divider=" | " runat="server" />
<h3>评论：<asp:Label id="TitleLabel" runat="server" /></h3>
<asp:Repeater id="myRepeater" runat="server"><ItemTemplate>
<div><img src="pic/face<%# DataBinder.Eval(Container.DataItem, "face") %>.gif"> <b><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "username"))) %></b> <%# DataBinder.Eval(Container.DataItem, "dateandtime") %><br><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "body"))) %></div>
</ItemTemplate></asp:Repeater>
<asp:Label id="PageLabel" runat="server" />
<form runat="server">
姓名 <asp:TextBox id="UserName" runat="server" /><br>
表情 <asp:RadioButtonList id="Face" RepeatDirection="Horizontal" runat="server"><asp:ListItem Value="1" Selected="true">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
内容 <asp:TextBox id="Body" TextMode="MultiLine" runat="server" /><br>
<asp:Button id="Submit" Text="发表评论" OnClick="Submit_OnClick" runat="server" />
</form>
<p><asp:Label id="CopyRight" runat="server" /></p>
</body></html>
