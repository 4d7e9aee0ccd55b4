<%@ Page Language="C#" AutoEventWireup="false" Inherits="bribevex.balance3" %>
<html><head><title>结算：付款方式</title></head>
<body>
<h3>结算：付款方式</h3>
<form runat="server">
<input type="radio" id="Radio1" name="pay" runat="server" />网上银行<br>
<input type="radio" id="Radio2" name="pay" runat="server" />邮局汇款<br>
<input type="radio" id="Radio3" name="pay" runat="server" />银行转帐<br>
<input type="radio" id="Radio4" name="pay" runat="server" />货到付款<br>
<input type="radio" id="Radio5" name="pay" runat="server" />信用卡<br>
<input type="radio" id="Radio6" name="pay" runat="server" />支付宝<br>
<a href="index.aspx">返回首页</a>
</form>
</body></html>
