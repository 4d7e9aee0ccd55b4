<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.admin.bigstyle" %>
<html><head><title>商品大分类</title></head>
<body>
<h3>商品大分类</h3>
<a href="bigstyle.aspx">分类</a> | <a href="addware.aspx">添加商品</a> | <a href="seeware.aspx">商品列表</a> | <a href="findware.aspx">查找商品</a>
<form runat="server">
<asp:DataGrid id="dg1" AutoGenerateColumns="false" DataKeyField="id" OnEditCommand="usersoft_Edit" OnUpdateCommand="usersoft_Update" OnCancelCommand="usersoft_Cancel" OnDeleteCommand="usersoft_Delete" runat="server"><Columns>
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="lge" HeaderText="语言" ReadOnly="true" />
<asp:HyperLinkColumn Text="小分类" DataNavigateUrlField="id" DataNavigateUrlFormatString="addsmkind.aspx?getid={0}" />
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:ButtonColumn Text="删除" CommandName="Delete" />
</Columns></asp:DataGrid>
新分类 <input type="text" id="t1" runat="server" /> <asp:DropDownList id="lge" runat="server"><asp:ListItem>中文</asp:ListItem><asp:ListItem>英文</asp:ListItem><asp:ListItem>日文</asp:ListItem></asp:DropDownList>
<input type="submit" id="Submit1" value="添加" runat="server" /> <asp:Label id="l1" runat="server" />
</form>
</body></html>
