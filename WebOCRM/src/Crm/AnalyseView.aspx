<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.AnalyseView" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户分析查看</title>
</head>
<body>
<h3>客户分析查看</h3>
</body>
</html>
