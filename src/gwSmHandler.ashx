<%@ WebHandler Language="C#" Class="GwSmHandler" %>
