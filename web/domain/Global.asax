<%@ Application Inherits="DomainRegistration.Global" %>
