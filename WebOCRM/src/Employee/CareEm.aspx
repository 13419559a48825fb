<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.CareEm" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>员工关怀</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>员工关怀</h3>
</form>
</body>
</html>
