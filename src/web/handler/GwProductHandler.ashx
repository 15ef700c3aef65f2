<%@ WebHandler Language="C#" Class="GwProductHandler" %>
