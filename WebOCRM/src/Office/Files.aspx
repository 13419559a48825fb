<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.FileManage" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>文件管理</title>
</head>
<body>
<h3>文件管理</h3>
<p><a href="FileUpload.aspx">上传文件</a></p>
<div id="allFiles" runat="server"></div>
</body>
</html>
