<%@ Page Language="C#" AutoEventWireup="false" Inherits="DomainRegistration.PersonalityFormPage" %>
<html><head><title>个性化需求</title></head>
<body>
<form runat="server">
<asp:Panel id="Panel1" runat="server">
姓名 <asp:TextBox id="username" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="username" ErrorMessage="必填" runat="server" /><br>
<asp:RadioButton id="male" GroupName="sex" Text="先生" runat="server" /><asp:RadioButton id="female" GroupName="sex" Text="女士" runat="server" /><br>
单位 <asp:TextBox id="unit" runat="server" /><br>
地址 <asp:TextBox id="address" runat="server" /><br>
邮编 <asp:TextBox id="post" runat="server" /><br>
电话 <asp:TextBox id="tel" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="tel" ErrorMessage="必填" runat="server" /><br>
Email <asp:TextBox id="email" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator3" ControlToValidate="email" ErrorMessage="必填" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" ControlToValidate="email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email 格式不对" runat="server" /><br>
手机 <asp:TextBox id="mobile" runat="server" /><br>
预算 <asp:TextBox id="price" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator4" ControlToValidate="price" ErrorMessage="必填" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator2" ControlToValidate="price" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请填数字" runat="server" /><br>
需求 <asp:TextBox id="requirment" TextMode="MultiLine" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator5" ControlToValidate="requirment" ErrorMessage="必填" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/submit.gif" AlternateText="提交" runat="server" />
</asp:Panel>
<asp:Panel id="Panel2" Visible="false" runat="server">谢谢！我们已收到您的需求，会尽快与您联系。</asp:Panel>
</form>
</body></html>
