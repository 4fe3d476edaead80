<%@ WebService Language="C#" Class="LANSANIA.Web.WebService.AisWebService" %>
