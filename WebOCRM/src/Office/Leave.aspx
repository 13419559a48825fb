<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Leave" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>请假登记</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>请假登记</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="请假事由" DataTextField="Melvovex_StarCRM_Title" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="LeaveEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="请假类型" DataField="Melvovex_StarCRM_Type"></asp:BoundColumn>
<asp:BoundColumn HeaderText="申请人" DataField="Melvovex_StarCRM_Author"></asp:BoundColumn>
<asp:BoundColumn HeaderText="开始时间" DataField="Melvovex_StarCRM_StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="结束时间" DataField="Melvovex_StarCRM_EndTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:BoundColumn HeaderText="已批准" DataField="Melvovex_StarCRM_IsChecked"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
