<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.ftb_colorpicker" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>选择颜色</title>
</head>
<body>
<h3>选择颜色</h3>
<asp:Literal id="Colors" runat="server"></asp:Literal>
</body>
</html>
