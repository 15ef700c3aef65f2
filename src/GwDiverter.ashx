<%@ WebHandler Language="C#" Class="GwDiverterHandler" %>
