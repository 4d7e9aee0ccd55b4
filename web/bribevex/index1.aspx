<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.index1" %>
<html><head><title>选择地区</title></head>
<body>
<form runat="server">
<asp:Button id="Button1" Text="中国大陆" runat="server" />
<asp:Button id="Button2" Text="香港" runat="server" />
<asp:Button id="Button3" Text="台湾" runat="server" />
<asp:Button id="Button4" Text="美国" runat="server" />
<asp:Button id="Button5" Text="欧洲" runat="server" />
<asp:Button id="Button6" Text="新加坡" runat="server" />
<asp:Button id="Button7" Text="日本" runat="server" />
<br><input type="checkbox" id="RememberCheckBox" runat="server" /> 记住我的选择
</form>
</body></html>
