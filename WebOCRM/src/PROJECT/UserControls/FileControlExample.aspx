<%@ Page language="c#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc" TagName="FileControl" Src="FileControl.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>上传文件到文件夹</title>
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>上传文件到文件夹 Files</h3>
<uc:FileControl id="FileControl1" runat="server" Folder="Files"></uc:FileControl>
</form>
</body>
</html>
