<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.admin.addsmkind" %>
<html><head><title>小分类：<%= HttpUtility.HtmlEncode(getbigname) %></title></head>
<body>
<h3>小分类：<%= HttpUtility.HtmlEncode(getbigname) %></h3>
<a href="bigstyle.aspx">分类</a> | <a href="addware.aspx">添加商品</a> | <a href="seeware.aspx">商品列表</a> | <a href="findware.aspx">查找商品</a>
<form runat="server">
<asp:DataGrid id="dg1" AutoGenerateColumns="false" DataKeyField="id" OnEditCommand="usersoft_Edit" OnUpdateCommand="usersoft_Update" OnCancelCommand="usersoft_Cancel" OnDeleteCommand="usersoft_Delete" runat="server"><Columns>
<asp:BoundColumn DataField="kindname" HeaderText="名称" />
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns></asp:DataGrid>
新小分类 <input type="text" id="t1" runat="server" /> <input type="submit" id="Submit1" value="添加" runat="server" /> <asp:Label id="l1" runat="server" />
</form>
</body></html>
