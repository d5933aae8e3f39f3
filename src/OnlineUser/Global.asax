<%@ Application Language="C#" Inherits="OnlineUser.Global" %>
