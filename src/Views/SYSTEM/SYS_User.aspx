<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.SYSTEM.SYSTEMModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SYS_User</title></head>
<body>
    <h3>SYS_User</h3>
    <p>Button rights: <span id="ButtonAuth"><%= Html.Encode(Model.SYSTEMD.ButtonAuth) %></span></p>
</body>
</html>
