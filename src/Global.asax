<%@ Application Inherits="AlneDex.Web.Marketplace.MvcApplication" Language="C#" %>
