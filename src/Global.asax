<%@ Application Inherits="BRIDEREX.MvcApplication" Language="C#" %>
