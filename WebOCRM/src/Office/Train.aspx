<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Train" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>培训讲座</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>培训讲座</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="讲座名称" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="TrainEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="讲师" DataField="Melvovex_StarCRM_ChairMan"></asp:BoundColumn>
<asp:BoundColumn HeaderText="地点" DataField="Melvovex_StarCRM_Address"></asp:BoundColumn>
<asp:BoundColumn HeaderText="开始时间" DataField="Melvovex_StarCRM_StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="讲座费用" DataField="Melvovex_StarCRM_Pay"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
