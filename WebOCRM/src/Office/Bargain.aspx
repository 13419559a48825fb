<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Bargain" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>合同管理</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>合同管理</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="项目名称" DataTextField="Melvovex_StarCRM_Project" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="BargainEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="甲方" DataField="Melvovex_StarCRM_A"></asp:BoundColumn>
<asp:BoundColumn HeaderText="乙方" DataField="Melvovex_StarCRM_B"></asp:BoundColumn>
<asp:BoundColumn HeaderText="甲方签字日期" DataField="Melvovex_StarCRM_ASignDate"></asp:BoundColumn>
<asp:BoundColumn HeaderText="乙方签字日期" DataField="Melvovex_StarCRM_BSginDate"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
