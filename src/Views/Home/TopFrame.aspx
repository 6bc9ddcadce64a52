<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.Home.HomeModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>BRIDEREX</title></head>
<body>
    <b>BRIDEREX</b>
    <%= Html.Encode(Model.UserInfo.UserName) %> (<%= Html.Encode(Model.UserInfo.DefDeptCode) %>)
    <a href="<%= Url.Action("LogOff", "SysLogin") %>" target="_top">로그아웃</a>
</body>
</html>
