<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.domain" %>
<html><head><title>域名查询结果</title></head>
<body>
<form runat="server">
<asp:Panel id="Panel1" Visible="false" runat="server">可以注册的域名（选中后放入购物车）：
<asp:CheckBoxList id="CheckBoxList1" runat="server" />
<asp:CheckBox id="CheckBox27" Text="一年" runat="server" /> <asp:CheckBox id="CheckBox28" Text="两年" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="images/buy.gif" AlternateText="放入购物车" runat="server" />
</asp:Panel>
<asp:Panel id="Panel2" Visible="false" runat="server">已被注册的域名：
<asp:CheckBoxList id="CheckBoxList2" Enabled="false" runat="server" />
</asp:Panel>
<asp:Panel id="Panel4" Visible="false" runat="server">暂未开放注册的域名：
<asp:CheckBoxList id="CheckBoxList3" Enabled="false" runat="server" />
</asp:Panel>
<asp:Panel id="Panel3" Visible="false" runat="server">域名为空或含有非法字符，请<a href="DomainSelectionPage.aspx">重新查询</a>。</asp:Panel>
</form>
</body></html>
