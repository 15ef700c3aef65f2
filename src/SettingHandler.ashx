<%@ WebHandler Language="C#" Class="SettingHandler" %>
