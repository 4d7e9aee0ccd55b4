<%@ Page Language="C#" Inherits="Article.Upgrade1" %>
<html><head><title>数据库升级</title></head>
<body>
<form runat="server">
<asp:Panel id="Readme" runat="server">升级数据库结构（只能运行一次）。<asp:Button id="Submit" Text="开始升级" OnClick="Submit_OnClick" runat="server" /></asp:Panel>
<asp:Panel id="Over" runat="server">升级完成！</asp:Panel>
</form>
</body></html>
