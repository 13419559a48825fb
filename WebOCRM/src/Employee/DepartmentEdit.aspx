<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.DepartmentEdit" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>部门</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>部门</h3>
<asp:Button id="Button1" runat="server" Text="基本信息"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td><asp:Label id="Label2" runat="server">编号</asp:Label></td>
<td><asp:TextBox id="DepartmentCode" runat="server"></asp:TextBox> <asp:Label id="Label9" runat="server"></asp:Label></td>
</tr>
<tr>
<td><asp:Label id="Label3" runat="server">部门名称</asp:Label></td>
<td><asp:TextBox id="Name" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label4" runat="server">部门经理</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageEmployee" runat="server" ImageUrl="../image/blank.gif" AlternateText="员工资料" ToolTip="员工资料" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label6" runat="server">电话</asp:Label></td>
<td><asp:TextBox id="Phone" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label7" runat="server">传真</asp:Label></td>
<td><asp:TextBox id="Fax" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>地址</td>
<td><asp:TextBox id="Address" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>邮编</td>
<td><asp:TextBox id="Postnum" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label8" runat="server">成立时间</asp:Label></td>
<td><asp:TextBox id="Btime" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间间隔" ToolTip="时间间隔" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td>
</tr>
</table>
</asp:Panel>
<asp:Button id="Button2" runat="server" Text="详细信息"></asp:Button>
<asp:Panel id="Panel2" runat="server">
<table>
<tr>
<td>详情</td>
<td><asp:TextBox id="Info" runat="server" Columns="60"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="Edit" runat="server" Text="确定"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制"></asp:Button>
<asp:Button id="Back" runat="server" Text="返回"></asp:Button>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">打印表格</asp:ListItem>
<asp:ListItem Value="1">导出Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
</p>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:Label id="Label5" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
