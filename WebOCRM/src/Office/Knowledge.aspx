<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Knowledge" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>知识库</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>知识库</h3>
<p><asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="主题" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="KnowledgeEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="类别" DataField="Melvovex_StarCRM_Class"></asp:BoundColumn>
<asp:BoundColumn HeaderText="重要性" DataField="Melvovex_StarCRM_Prior"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:BoundColumn HeaderText="锁定" DataField="Locked"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
