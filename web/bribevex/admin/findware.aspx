<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.admin.findware" %>
<html><head><title>查找商品</title></head>
<body>
<h3>查找商品</h3>
<a href="bigstyle.aspx">分类</a> | <a href="addware.aspx">添加商品</a> | <a href="seeware.aspx">商品列表</a> | <a href="findware.aspx">查找商品</a>
<form runat="server">
<p id="P1" runat="server">
<input type="checkbox" id="cb1" runat="server" />大分类 <asp:DropDownList id="findbig" AutoPostBack="true" runat="server" />
<input type="checkbox" id="cb2" runat="server" />小分类 <asp:DropDownList id="findsmall" runat="server" /><br>
<input type="checkbox" id="cb3" runat="server" />编号 <input type="text" id="findid" runat="server" /><br>
<input type="checkbox" id="cb4" runat="server" />价格 <input type="text" id="inprice" runat="server" /> 到 <input type="text" id="outprice" runat="server" /><br>
<input type="checkbox" id="cb5" runat="server" />关键字 <input type="text" id="findmore" runat="server" /><br>
<input type="submit" id="Submit1" value="查找" runat="server" />
</p>
<asp:DataGrid id="dg1" AutoGenerateColumns="false" DataKeyField="id" OnDeleteCommand="usersoft_Delete" runat="server"><Columns>
<asp:HyperLinkColumn DataTextField="wareid" HeaderText="编号" DataNavigateUrlField="wareid" DataNavigateUrlFormatString="modware.aspx?id={0}" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="bigname" HeaderText="大分类" />
<asp:BoundColumn DataField="price" HeaderText="价格" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns></asp:DataGrid>
</form>
</body></html>
