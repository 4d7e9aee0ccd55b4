<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.frst" %>
<html><head><title>搜索结果</title></head>
<body>
<h3>搜索结果</h3>
共找到 <%= getcount %> 件商品<br>
<asp:DataList id="dl1" RepeatColumns="4" runat="server"><ItemTemplate>
<a href="waredetail.aspx?id=<%# DataBinder.Eval(Container.DataItem, "wareid") %>"><img src="admin/<%# DataBinder.Eval(Container.DataItem, "minipic") %>" border="0"><br><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem, "name"))) %></a><br><%= mnkind %><%# DataBinder.Eval(Container.DataItem, "getprice") %>
</ItemTemplate></asp:DataList>
<a href="index.aspx">返回首页</a>
</body></html>
