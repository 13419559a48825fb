<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.ExportWord" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>导出到Word</title>
</head>
<body>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="True"></asp:DataGrid>
</body>
</html>
