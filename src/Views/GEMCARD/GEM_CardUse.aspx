<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.GEMCARD.GEMCARDModel>" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>GEM_CardUse</title></head>
<body>
    <h3>GEM_CardUse</h3>
    <p>Button rights: <span id="ButtonAuth"><%= Html.Encode(Model.GEMCARDD.ButtonAuth) %></span></p>
    <p>Corporate card <%= Html.DropDownList("CorpCard", Model.GEMCARDD.CorpCardList) %></p>
    <p>Yes/No <%= Html.DropDownList("YesNo", Model.GEMCARDD.YesNoList) %></p>
</body>
</html>
