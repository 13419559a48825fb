<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.AnalyseLinkman" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>联系人分析</title>
</head>
<body>
<h3>联系人分析</h3>
</body>
</html>
