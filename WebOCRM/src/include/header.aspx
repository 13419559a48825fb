<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.Header" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户关系管理系统</title>
</head>
<body>
<h2>客户关系管理系统</h2>
</body>
</html>
