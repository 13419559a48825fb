<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Tools.Editor" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>编辑器</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" />
</form>
</body>
</html>
