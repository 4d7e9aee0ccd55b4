<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.admin.seeware" %>
<html><head><title>商品列表</title></head>
<body>
<h3>商品列表</h3>
<a href="bigstyle.aspx">分类</a> | <a href="addware.aspx">添加商品</a> | <a href="seeware.aspx">商品列表</a> | <a href="findware.aspx">查找商品</a>
<form runat="server">
<asp:DataGrid id="dg1" AutoGenerateColumns="false" DataKeyField="id" OnDeleteCommand="usersoft_Delete" runat="server"><Columns>
<asp:HyperLinkColumn DataTextField="wareid" HeaderText="编号" DataNavigateUrlField="wareid" DataNavigateUrlFormatString="modware.aspx?id={0}" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="bigname" HeaderText="大分类" />
<asp:BoundColumn DataField="price" HeaderText="价格" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns></asp:DataGrid>
</form>
</body></html>
