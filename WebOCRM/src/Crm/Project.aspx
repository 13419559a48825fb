<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.Project" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>项目与机会</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>项目与机会</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="新增项目"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="项目名称" DataTextField="Melvovex_StarCRM_Project" DataNavigateUrlField="ProjectId" DataNavigateUrlFormatString="ProjectEdit.aspx?ID={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="相关客户" DataField="Melvovex_StarCRM_Client"></asp:BoundColumn>
<asp:BoundColumn HeaderText="相关员工" DataField="Melvovex_StarCRM_Employee"></asp:BoundColumn>
<asp:BoundColumn HeaderText="项目估计总账" DataField="SumCount"></asp:BoundColumn>
<asp:BoundColumn HeaderText="项目开始日期" DataField="StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="项目结束日期" DataField="EndTime"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
