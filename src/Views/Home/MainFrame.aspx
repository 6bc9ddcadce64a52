<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<BRIDEREX.Models.Model.Home.HomeModel>" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD HTML 4.01 Frameset//EN" "http://www.w3.org/TR/html4/frameset.dtd">
<html>
<head><meta charset="utf-8" /><title>BRIDEREX</title></head>
<frameset rows="50,*">
    <frame name="TopFrame" src="<%= Url.Action("TopFrame") %>" />
    <frameset cols="220,*">
        <frame name="LeftFrame" src="<%= Url.Action("LeftFrame") %>" />
        <frame name="WorkFrame" src="<%= Url.Action("WorkFrame") %>" />
    </frameset>
</frameset>
</html>
