<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Doc" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>文档</title>
</head>
<body>
<h3>文档</h3>
</body>
</html>
