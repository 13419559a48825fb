<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Storehouse.Storehouse" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>仓库管理</title>
</head>
<body>
<h3>仓库管理</h3>
</body>
</html>
