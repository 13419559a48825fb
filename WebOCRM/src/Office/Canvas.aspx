<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Canvas" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>画布</title>
</head>
<body>
<h3>画布</h3>
</body>
</html>
