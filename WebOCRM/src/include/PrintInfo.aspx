<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.PrintInfo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>打印</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="LabTitle" runat="server"></asp:Label></h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="描述" HeaderText="描述"></asp:BoundColumn>
<asp:BoundColumn DataField="对应值" HeaderText="对应值"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
