<%@ Page Language="C#" Inherits="Article.Admin.Config" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>系统设置</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>系统设置</h3>
<form runat="server">
分页大小 <asp:TextBox id="pageSize" runat="server" /><br>
上传目录 <asp:TextBox id="uploadPath" runat="server" /><br>
上传文件类型 <asp:TextBox id="uploadType" runat="server" /><br>
子弹图片 <asp:TextBox id="bulletPic" runat="server" /><br>
图片位置 <asp:DropDownList id="picAlign" runat="server"><asp:ListItem Value="left">左</asp:ListItem><asp:ListItem Value="right">右</asp:ListItem></asp:DropDownList><br>
SQL 连接 <asp:TextBox id="sqlConn" runat="server" /><br>
样式表<br><asp:TextBox id="css" TextMode="MultiLine" Rows="10" Columns="60" runat="server" /><br>
<asp:Button id="Save" Text="保存设置" OnClick="setConst" runat="server" />
<asp:Button id="Refresh" Text="刷新缓存" OnClick="setCache" runat="server" />
</form>
</body></html>
