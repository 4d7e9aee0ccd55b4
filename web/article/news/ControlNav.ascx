<%@ Control Language="C#" Inherits="ControlNav" %>
<asp:Label id="NavLabel" runat="server" />
