<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.LSM.LSMModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>LSM_Approval</title></head>
<body>
    <h3>LSM_Approval</h3>
    <p>Button rights: <span id="ButtonAuth"><%= Html.Encode(Model.LSMD.ButtonAuth) %></span></p>
</body>
</html>
