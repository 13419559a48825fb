<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Storehouse.Provide" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>供应商</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>供应商</h3>
<asp:Button id="ImBtAdd" runat="server" Text="添加供应商"></asp:Button>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="ProvideEdit.aspx?id={0}" DataTextField="Melvovex_StarCRM_Name" HeaderText="供应商名称"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Phone" HeaderText="电话号码"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_City" HeaderText="城市"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Department" HeaderText="相关部门"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
