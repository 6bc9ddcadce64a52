<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.SysLogin.SysLoginModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>BRIDEREX</title></head>
<body>
    <% HttpCookie idCookie = Request.Cookies["BRIDEREXUserId"]; %>
    <% using (Html.BeginForm()) { %>
        <p><%= Html.ValidationMessage("_FORM") %></p>
        <p>아이디 <%= Html.TextBox("strUserId", idCookie == null ? "" : idCookie.Value) %></p>
        <p>비밀번호 <%= Html.Password("strPwd") %></p>
        <p><input type="submit" value="로그인" /></p>
    <% } %>
</body>
</html>
