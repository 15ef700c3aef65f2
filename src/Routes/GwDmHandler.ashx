<%@ WebHandler Language="C#" Class="GwDmHandler" %>
