<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.performanceCounter" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>性能计数器</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>性能计数器</h3>
<table>
<tr><td>类别</td><td>计数器</td><td>实例</td></tr>
<tr>
<td valign="top"><asp:ListBox id="listCategory" runat="server" AutoPostBack="True" Rows="15" DataTextField="CategoryName" DataValueField="CategoryName"></asp:ListBox></td>
<td valign="top"><asp:ListBox id="listCounters" runat="server" AutoPostBack="True" Rows="15" DataTextField="CounterName" DataValueField="CounterName"></asp:ListBox></td>
<td valign="top"><asp:ListBox id="listCounterInstances" runat="server" AutoPostBack="True" Rows="15"></asp:ListBox></td>
</tr>
</table>
<p>类别说明：<asp:Label id="lblHelpCategory" runat="server"></asp:Label></p>
<p>计数器说明：<asp:Label id="lblHelpCounter" runat="server"></asp:Label></p>
<p>值：<asp:Label id="lblValue" runat="server"></asp:Label></p>
<p><asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label></p>
</form>
</body>
</html>
