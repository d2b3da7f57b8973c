<%@ Application Inherits="Orchard.Web.MvcApplication" Language="C#" %>
