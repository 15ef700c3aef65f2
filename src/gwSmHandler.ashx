<%@ WebHandler Language="C#" Class="GwSm" %>
