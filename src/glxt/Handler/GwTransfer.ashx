<%@ WebHandler Language="C#" Class="GwTransferHandler" %>
