<%@ Application Inherits="GALRALIX.Framework.Web.Global" Language="C#" %>
