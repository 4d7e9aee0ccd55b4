<%@ Application Inherits="bribevex.Global" %>
