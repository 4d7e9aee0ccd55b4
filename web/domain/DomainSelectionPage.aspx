<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.DomainSelectionPage" %>
<html><head><title>域名查询</title></head>
<body>
<form runat="server">
域名 www.<input type="text" id="txtDomain" runat="server" />
<input type="radio" id="english" name="lang" checked runat="server" />英文域名
<input type="radio" id="chinese" name="lang" runat="server" />中文域名<br>
<input type="checkbox" id="Checkbox1" value=".com" runat="server" />.com
<input type="checkbox" id="Checkbox2" value=".net" runat="server" />.net
<input type="checkbox" id="Checkbox3" value=".org" runat="server" />.org
<input type="checkbox" id="Checkbox4" value=".com.cn" runat="server" />.com.cn
<input type="checkbox" id="Checkbox5" value=".net.cn" runat="server" />.net.cn
<input type="checkbox" id="Checkbox6" value=".org.cn" runat="server" />.org.cn
<input type="checkbox" id="Checkbox7" value=".中国" runat="server" />.中国
<input type="checkbox" id="Checkbox8" value=".网络" runat="server" />.网络
<input type="checkbox" id="Checkbox9" value=".公司" runat="server" />.公司
<input type="checkbox" id="Checkbox10" value=".info" runat="server" />.info
<input type="checkbox" id="Checkbox11" value=".biz" runat="server" />.biz
<input type="checkbox" id="Checkbox12" value=".CC" runat="server" />.CC
<input type="checkbox" id="Checkbox13" value=".TV" runat="server" />.TV
<br><asp:ImageButton id="ImageButton1" ImageUrl="images/search.gif" AlternateText="查询" runat="server" />
</form>
</body></html>
