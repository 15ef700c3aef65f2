<%@ WebHandler Language="C#" Class="GwMobileAreaHandler" %>
