<%@ Control Language="C#" Inherits="ControlBar" %>
<div><asp:Label id="ClassLabel" EnableViewState="false" runat="server" /></div>
