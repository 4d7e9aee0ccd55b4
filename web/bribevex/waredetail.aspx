<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.waredetail" %>
<html><head><title>商品详情</title></head>
<body>
<h3>商品详情</h3>
<form runat="server">
<div id="Layer1" runat="server">
<asp:DropDownList id="bigkind" runat="server" /> <asp:DropDownList id="PriceList" runat="server" />
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="搜索" runat="server" />
<asp:ImageButton id="ImageButton2" ImageUrl="images/imagebutton2.gif" AlternateText="返回" runat="server" />
</div>
<asp:Image id="SmallPicture" runat="server" /> <asp:Image id="BigPicture" runat="server" /><br>
名称：<%= HttpUtility.HtmlEncode(getname) %><br>
分类：<%= HttpUtility.HtmlEncode(getkind) %><br>
规格：<%= HttpUtility.HtmlEncode(getspec) %><br>
价格：<%= getprice %><br>
介绍：<%= HttpUtility.HtmlEncode(getintro) %><br>
<asp:ImageButton id="ImageButton3" ImageUrl="images/imagebutton3.gif" AlternateText="放入购物车" runat="server" />
<asp:DataList id="StyleList" RepeatColumns="4" runat="server"><ItemTemplate>
<img src="admin/<%# DataBinder.Eval(Container.DataItem, "stylepic") %>"><br><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "intro"))) %>
</ItemTemplate></asp:DataList>
</form>
</body></html>
