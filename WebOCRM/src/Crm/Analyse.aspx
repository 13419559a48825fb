<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.Analyse" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户分析</title>
</head>
<body>
<h3>客户分析</h3>
</body>
</html>
