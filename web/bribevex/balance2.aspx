<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.balance2" %>
<html><head><title>结算：收货信息</title></head>
<body>
<h3>结算：收货信息</h3>
<form runat="server">
收货人 <input type="text" id="Text1" runat="server" /><br>
<input type="radio" id="Radio1" name="sex" checked runat="server" />先生 <input type="radio" id="Radio2" name="sex" runat="server" />女士<br>
地址 <input type="text" id="Text2" runat="server" /><br>
邮编 <input type="text" id="Text3" runat="server" /><br>
电话 <input type="text" id="Text4" runat="server" /><br>
手机 <input type="text" id="Text5" runat="server" /><br>
邮件 <input type="text" id="Text6" runat="server" /><br>
城市 <input type="text" id="Text7" runat="server" /><br>
省份 <input type="text" id="Text8" runat="server" /><br>
公司 <input type="text" id="Text9" runat="server" /><br>
备注 <input type="text" id="Text10" runat="server" /><br>
送货方式 <select id="Select1" runat="server"><option>快递</option><option>邮寄</option><option>自取</option></select><br>
送货日期 <input type="text" id="Text11" runat="server" /><br>
留言 <input type="text" id="Text12" runat="server" /><br>
<asp:ImageButton id="ImageButton1" ImageUrl="images/imagebutton1.gif" AlternateText="下一步" runat="server" />

</form>
</body></html>
