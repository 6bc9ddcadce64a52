<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.BASEINIT.BASEINITModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>BSI_Code</title></head>
<body>
    <h3>BSI_Code</h3>
    <p>Button rights: <span id="ButtonAuth"><%= Html.Encode(Model.BASEINITD.ButtonAuth) %></span></p>
</body>
</html>
