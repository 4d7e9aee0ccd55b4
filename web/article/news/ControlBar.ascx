<%@ Control Language="C#" Inherits="ControlBar" %>
<div><asp:Label id="ClassLabel" runat="server" /></div>
