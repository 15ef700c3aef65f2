<%@ WebHandler Language="C#" Class="GwStatisProfitHandler" %>
