<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Help.about" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>关于</title>
</head>
<body>
<h3>关于</h3>
<p>客户关系管理与办公系统</p>
</body>
</html>
