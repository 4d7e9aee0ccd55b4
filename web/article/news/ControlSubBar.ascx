<%@ Control Language="C#" Inherits="ControlSubBar" %>
<div><asp:Label id="NclassLabel" runat="server" /></div>
