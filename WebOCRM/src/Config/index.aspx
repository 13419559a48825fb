<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Config.Index" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>系统设置</title>
</head>
<body>
<h3>系统设置</h3>
<table>
<tr><td><a href="Config.aspx">公司信息设置</a></td></tr>
<tr><td><a href="Backup.aspx">数据备份</a></td></tr>
</table>
</body>
</html>
