<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="home.aspx.cs" Inherits="OnlineUser.home" %>
<!DOCTYPE html>
<html>
<head><title>OnlineUser</title></head>
<body>
    <form id="form1" runat="server">
        <p>Online now: <span id="onlineuser" runat="server"></span></p>
        <p>Date: <span id="datef" runat="server"></span></p>
        <p>Your IP: <span id="yourip" runat="server"></span></p>
        <p>Today: <span id="todayonline" runat="server"></span></p>
        <p>Yesterday: <span id="yesterdayonline" runat="server"></span></p>
        <p>All visits: <span id="viweall" runat="server"></span></p>
    </form>
</body>
</html>
