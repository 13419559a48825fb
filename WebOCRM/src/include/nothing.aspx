<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.NoThisfile" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>无权访问</title>
</head>
<body>
<h3>无权访问</h3>
<p>您没有权限查看此页面，或该页面不存在。</p>
</body>
</html>
