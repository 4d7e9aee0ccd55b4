<%@ Control Language="C#" Inherits="ControlTop" %>
<asp:Label id="TopLabel" runat="server" />
