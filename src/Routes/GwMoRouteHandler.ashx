<%@ WebHandler Language="C#" Class="GwMoRouteHandler" %>
