<%@ Page Language="C#" Inherits="Article.Admin.Upload" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>上传文件</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>上传文件</h3>
<asp:Label id="myLabel" runat="server" />
<form enctype="multipart/form-data" runat="server">
<input type="file" id="myFile" runat="server" /><br>
<asp:RadioButtonList id="addto" RepeatDirection="Horizontal" runat="server"><asp:ListItem Value="img" Selected="true">插入图片</asp:ListItem><asp:ListItem Value="titleimg">标题图片</asp:ListItem><asp:ListItem Value="down">下载附件</asp:ListItem></asp:RadioButtonList>
附件说明 <asp:TextBox id="aboutfile" runat="server" /><br>
<asp:Button id="Submit" Text="上传" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
