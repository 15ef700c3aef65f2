<%@ WebHandler Language="C#" Class="GwDm" %>
