<%@ Application Codebehind="src/Global.asax.cs" Inherits="CyteTro.WebAccess.Web.MvcApplication" Language="C#" %>
