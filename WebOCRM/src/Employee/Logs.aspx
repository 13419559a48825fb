<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.Logs" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>工作日志</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>工作日志</h3>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加工作日志"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="做了什么" DataTextField="Melvovex_StarCRM_Result" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="LogsEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="员工姓名" DataField="Melvovex_StarCRM_Name"></asp:BoundColumn>
<asp:BoundColumn HeaderText="填写日期" DataField="Melvovex_StarCRM_Time"></asp:BoundColumn>
<asp:BoundColumn HeaderText="开始时间" DataField="Melvovex_StarCRM_FromTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="结束时间" DataField="Melvovex_StarCRM_ToTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="涉及客户" DataField="Melvovex_StarCRM_Client"></asp:BoundColumn>
<asp:BoundColumn HeaderText="费用" DataField="Melvovex_StarCRM_Money"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
