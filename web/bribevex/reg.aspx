<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.RegistrationPage" %>
<html><head><title>会员注册</title></head>
<body>
<h3>会员注册</h3>
<form runat="server">
邮件地址 <input type="text" id="mail" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" ControlToValidate="mail" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" ControlToValidate="mail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件地址格式不对" Display="Dynamic" runat="server" />
密码 <input type="password" id="pasw1" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" ControlToValidate="pasw1" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator2" ControlToValidate="pasw1" ValidationExpression="\w{4,16}" ErrorMessage="密码为4到16位字母或数字" Display="Dynamic" runat="server" />
确认密码 <input type="password" id="pasw2" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" ControlToValidate="pasw2" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:CompareValidator id="CompareValidator1" ControlToValidate="pasw2" ControlToCompare="pasw1" ErrorMessage="两次密码不同" Display="Dynamic" runat="server" />
真实姓名 <input type="text" id="name" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator4" ControlToValidate="name" ErrorMessage="必填" Display="Dynamic" runat="server" />
<input type="radio" id="mandio" name="sex" checked runat="server" />先生 <input type="radio" id="womendio" name="sex" runat="server" />女士<br>
备用邮件 <input type="text" id="secdmail" runat="server" /><br>
<asp:RegularExpressionValidator id="RegularExpressionValidator3" ControlToValidate="secdmail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件地址格式不对" Display="Dynamic" runat="server" />
电话 <input type="text" id="phone1" size="4" runat="server" /> <input type="text" id="phone2" size="4" runat="server" /> <input type="text" id="phone3" runat="server" /> <input type="text" id="phone4" size="4" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator5" ControlToValidate="phone3" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator4" ControlToValidate="phone3" ValidationExpression="\d+" ErrorMessage="电话号码只能是数字" Display="Dynamic" runat="server" />
<br>
传真 <input type="text" id="FaxAreaCode" size="4" runat="server" /> <input type="text" id="FaxNumberPart1" size="4" runat="server" /> <input type="text" id="FaxNumberPart2" runat="server" /> <input type="text" id="FaxExtension" size="4" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator5" ControlToValidate="FaxNumberPart2" ValidationExpression="\d*" ErrorMessage="传真号码只能是数字" Display="Dynamic" runat="server" />
<br>
手机 <input type="text" id="mobile" runat="server" /><br>
<asp:RegularExpressionValidator id="RegularExpressionValidator6" ControlToValidate="mobile" ValidationExpression="\d*" ErrorMessage="手机号码只能是数字" Display="Dynamic" runat="server" />
国家/地区 <select id="land" runat="server"><option>中国</option><option>香港</option><option>台湾</option><option>美国</option><option>日本</option></select><br>
地址 <input type="text" id="addrs" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator6" ControlToValidate="addrs" ErrorMessage="必填" Display="Dynamic" runat="server" />
邮编 <input type="text" id="postnum" runat="server" /><br>
<asp:RequiredFieldValidator id="RequiredFieldValidator7" ControlToValidate="postnum" ErrorMessage="必填" Display="Dynamic" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator7" ControlToValidate="postnum" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" Display="Dynamic" runat="server" />
认证码 <input type="text" id="checknum" runat="server" /> <asp:Image id="Image1" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator8" ControlToValidate="checknum" ErrorMessage="必填" Display="Dynamic" runat="server" />
<br>
<input type="checkbox" id="NewsletterCheckBox" runat="server" />订阅新闻 <input type="checkbox" id="PartnerCheckBox" runat="server" />接收合作伙伴信息<br>
<input type="submit" id="sub" value="注册" runat="server" />
<asp:ValidationSummary id="sumshow" runat="server" />
</form>
</body></html>
