<%@ Page Language="C#" Inherits="Article.Admin.ArticleAdd" %>
<%@ Register TagPrefix="admin" TagName="Bar" Src="ControlAdminBar.ascx" %>
<html><head><title>添加新闻</title><link rel="stylesheet" href="style.css"></head>
<body>
<admin:Bar runat="server" />
<h3>添加新闻</h3>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
分类 <asp:DropDownList id="ClassID" AutoPostBack="true" OnSelectedIndexChanged="ClassID_Chang" runat="server" />
二级分类 <asp:DropDownList id="NClassID" runat="server" /><br>
专题 <input type="text" name="TopicID" value="0" size="4">  <a href="#" onclick="window.open('SelTopic.aspx?formid=myForm&classid='+document.getElementById('ClassID').value);return false;">选择专题</a><br>
标题 <input type="text" id="Title" size="60" runat="server" /><br>
标题图片 <input type="text" id="TitleImg" size="60" runat="server" /> <a href="#" onclick="window.open('Upload.aspx?formid=myForm&titleimgid=TitleImg&bodyid=Body&ishtml='+document.getElementById('Htmlable').checked);return false;">上传</a><br>
内容<br><textarea id="Body" rows="15" cols="70" runat="server"></textarea><br>
<input type="checkbox" id="Htmlable" runat="server" />HTML 格式 <asp:CheckBox id="Headline" Text="头条" runat="server" /><br>
关键字 <input type="text" id="Key" runat="server" /> 作者 <input type="text" id="Author" runat="server" /> 来源 <input type="text" id="Source" runat="server" /><br>
<asp:Button id="Submit" Text="提交" OnClick="Submit_OnClick" runat="server" />
</form>
</body></html>
