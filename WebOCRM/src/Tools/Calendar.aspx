<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Tools.Calendar" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>万年历</title>
</head>
<body>
<h3>万年历</h3>
</body>
</html>
