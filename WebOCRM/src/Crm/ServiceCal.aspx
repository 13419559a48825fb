<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.ServiceCal" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户服务记录日历</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>客户服务记录日历</h3>
<p>
<asp:Button id="Button1" runat="server" Text="返回列表"></asp:Button>
月份 <asp:DropDownList id="MonthSelect" runat="server" AutoPostBack="True"></asp:DropDownList>
年份 <asp:DropDownList id="YearSelect" runat="server" AutoPostBack="True"></asp:DropDownList>
</p>
<asp:Calendar id="Calendar1" runat="server"></asp:Calendar>
<p><asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button></p>
</form>
</body>
</html>
