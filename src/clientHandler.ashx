<%@ WebHandler Language="C#" Class="GwClientHandler" %>
