<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.Department" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>部门</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>部门</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">部门编号</asp:Label></td>
<td><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label2" runat="server">部门名称</asp:Label></td>
<td><asp:TextBox id="TextBox2" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label5" runat="server">部门经理</asp:Label></td>
<td><asp:TextBox id="TextBox3" runat="server"></asp:TextBox></td>
<td><asp:Button id="Button1" runat="server" Text="查询"></asp:Button></td>
</tr>
</table>
<p>
<asp:Button id="Button2" runat="server" Text="新增部门"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
<asp:Label id="Label3" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn HeaderText="选择" DataField="DepartMentCode"></asp:BoundColumn>
<asp:BoundColumn HeaderText="部门名称" DataField="Name"></asp:BoundColumn>
<asp:BoundColumn HeaderText="部门经理" DataField="Manager"></asp:BoundColumn>
<asp:BoundColumn HeaderText="电话" DataField="Phone"></asp:BoundColumn>
<asp:BoundColumn HeaderText="传真" DataField="Fax"></asp:BoundColumn>
<asp:BoundColumn HeaderText="地址" DataField="Address"></asp:BoundColumn>
<asp:BoundColumn HeaderText="邮编" DataField="Postnum"></asp:BoundColumn>
<asp:BoundColumn HeaderText="成立时间" DataField="Btime"></asp:BoundColumn>
<asp:HyperLinkColumn HeaderText="察看" Text="编辑" DataNavigateUrlField="DepartMentCode" DataNavigateUrlFormatString="DepartmentEdit.aspx?ID={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="编号" DataField="DepartMentCode"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
