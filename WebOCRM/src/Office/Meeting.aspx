<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Meeting" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>会议记录</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>会议记录</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="会议主题" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="MeetingEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="会议主持" DataField="Melvovex_StarCRM_Chair"></asp:BoundColumn>
<asp:BoundColumn HeaderText="开始时间" DataField="Melvovex_StarCRM_StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="结束时间" DataField="Melvovex_StarCRM_EndTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
