<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Tools.Asport" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>机场查询</title>
</head>
<body>
<h3>机场查询</h3>
</body>
</html>
