<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.PlanCal" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>工作任务日历</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>工作任务日历</h3>
<p>
<asp:DropDownList id="YearSelect" runat="server" AutoPostBack="True"></asp:DropDownList>年
<asp:DropDownList id="MonthSelect" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="任务列表"></asp:Button>
</p>
<asp:Calendar id="Calendar1" runat="server" Width="100%"></asp:Calendar>
<p>
<asp:Button id="Button2" runat="server" Text="返回任务列表"></asp:Button>
</p>
</form>
</body>
</html>
