<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.Plan" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>工作任务</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>工作任务</h3>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加工作任务"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="任务描述" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="PlanEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="下达任务者" DataField="Melvovex_StarCRM_From"></asp:BoundColumn>
<asp:BoundColumn HeaderText="接受任务者" DataField="Melvovex_StarCRM_TO"></asp:BoundColumn>
<asp:BoundColumn HeaderText="重要性" DataField="Melvovex_StarCRM_Prior"></asp:BoundColumn>
<asp:BoundColumn HeaderText="任务开始时间" DataField="Melvovex_StarCRM_StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="任务结束时间" DataField="Melvovex_StarCRM_EndTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="涉及客户" DataField="Melvovex_StarCRM_Client"></asp:BoundColumn>
<asp:BoundColumn HeaderText="完成程度" DataField="Melvovex_StarCRM_Percent"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
