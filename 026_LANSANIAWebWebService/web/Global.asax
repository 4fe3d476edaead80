<%@ Application Inherits="LANSANIA.Web.WebService.Global" %>
