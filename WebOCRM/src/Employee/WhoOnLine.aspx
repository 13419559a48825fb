<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.WhoOnline" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>在线员工</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>在线员工</h3>
<p><asp:Label id="Lgrid" runat="server"></asp:Label></p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="员工姓名" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Name" DataNavigateUrlFormatString="../Message/AddMsg.aspx?to={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:BoundColumn HeaderText="角色" DataField="RoleCode"></asp:BoundColumn>
<asp:HyperLinkColumn HeaderText="员工资料" Text="察看" DataNavigateUrlField="Melvovex_StarCRM_Name" DataNavigateUrlFormatString="EmployeeEdit.aspx?StrName={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
