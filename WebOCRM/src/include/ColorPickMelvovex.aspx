<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.ColorPickMelvovex" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>选择颜色</title>
<style type="text/css">
.cc { width: 12px; height: 12px; cursor: pointer; }
</style>
<script type="text/javascript">
function colorClick(td)
{
	var m = /background-color:\s*#?([0-9A-Fa-f]{6})/.exec(td.getAttribute("style"));
	document.f1.ColorText.value = "#" + m[1];
	document.getElementById("PreviewDiv").style.backgroundColor = "#" + m[1];
}
</script>
</head>
<body>
<form name="f1">
<asp:Literal id="Colors" runat="server"></asp:Literal>
<table>
<tr>
<td><div id="PreviewDiv" runat="server" style="width:40px;height:20px;border:1px solid #000000;"></div></td>
<td>颜色：<input id="ColorText" type="text" size="8" runat="server"></td>
</tr>
</table>
</form>
<form id="Form1" method="post" runat="server">
<asp:Button id="OKButton" runat="server" Text="确定"></asp:Button>
</form>
</body>
</html>
