<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.Home.HomeModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>BRIDEREX</title></head>
<body>
    <ul>
    <% foreach (BRIDEREX.Models.Dto.Home.LeftMenuDto menu in Model.UserInfo.UserMenuList) { %>
        <li><a href="<%= Html.AttributeEncode(menu.MenuUrl) %>" target="WorkFrame"><%= Html.Encode(menu.MenuName) %></a></li>
    <% } %>
    </ul>
</body>
</html>
