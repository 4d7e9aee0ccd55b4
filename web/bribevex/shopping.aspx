<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.shopping" %>
<html><head><title>购物车</title></head>
<body>
<h3>购物车</h3>
<asp:DataGrid id="CartGrid" AutoGenerateColumns="false" runat="server"><Columns>
<asp:TemplateColumn HeaderText="图片"><ItemTemplate><img src="admin/<%# DataBinder.Eval(Container.DataItem, "minipic") %>"></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="name" HeaderText="商品" />
<asp:TemplateColumn HeaderText="单价"><ItemTemplate><%= mnkind %><%# DataBinder.Eval(Container.DataItem, "getprice") %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="num" HeaderText="数量" />
<asp:TemplateColumn HeaderText="小计"><ItemTemplate><%= mnkind %><%# DataBinder.Eval(Container.DataItem, "sumprice") %></ItemTemplate></asp:TemplateColumn>
</Columns></asp:DataGrid>
<a href="balance1.aspx">去结算</a> | <a href="index.aspx">继续购物</a>
</body></html>
