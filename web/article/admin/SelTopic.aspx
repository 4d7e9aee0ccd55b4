<%@ Page Language="C#" Inherits="Article.Admin.SelTopic" %>
<html><head><title>选择专题</title><link rel="stylesheet" href="style.css"></head>
<body>
<h3>选择专题</h3>
<asp:Label id="myLabel" runat="server" />
<form id="myForm" runat="server">
<asp:DataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="topicid" AllowPaging="true" OnPageIndexChanged="MyDataGrid_Page">
<Columns>
<asp:TemplateColumn HeaderText="专题"><ItemTemplate><a href="#" onclick="opener.document.forms['<%# formid %>'].TopicID.value='<%# DataBinder.Eval(Container.DataItem, "topicid") %>';window.close();return false;"><%# HttpUtility.HtmlEncode((string)DataBinder.Eval(Container.DataItem, "topic")) %></a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body></html>
