<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.Home.HomeModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>BRIDEREX</title></head>
<body>
    <h3>BRIDEREX</h3>
    <p><%= Html.Encode(Model.UserInfo.UserName) %></p>
</body>
</html>
