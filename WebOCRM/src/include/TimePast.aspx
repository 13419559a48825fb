<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.TimePast" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>时间推算</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>时间推算</h3>
<table>
<tr><td>时间：</td><td><asp:Label id="LabTime" runat="server"></asp:Label></td></tr>
<tr><td></td><td><asp:Label id="Msg" runat="server"></asp:Label></td></tr>
</table>
</form>
</body>
</html>
