<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.ftb_imagegallery" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>图片库</title>
</head>
<body>
<h3>图片库</h3>
</body>
</html>
