<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.EmployeeEdit" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>员工资料</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>员工资料</h3>
<table>
<tr>
<td>编号</td>
<td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td>
</tr>
<tr>
<td>姓名</td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>部门</td>
<td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>角色</td>
<td><asp:TextBox id="RoleCode" runat="server"></asp:TextBox>（管理员、录入员、只读用户）</td>
</tr>
<tr>
<td>权限</td>
<td><asp:TextBox id="RightCode" runat="server" Columns="50"></asp:TextBox>（用逗号分隔：客户,人事,办公,网站,库存,销售,系统管理员）</td>
</tr>
<tr>
<td>大页行数</td>
<td><asp:TextBox id="PageSizeB" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>小页行数</td>
<td><asp:TextBox id="PageSizeS" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td>菜单样式</td>
<td><asp:DropDownList id="NavType" runat="server">
<asp:ListItem Value="menu">菜单</asp:ListItem>
<asp:ListItem Value="menu1">菜单一</asp:ListItem>
</asp:DropDownList></td>
</tr>
<tr>
<td></td>
<td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox></td>
</tr>
</table>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td>密码</td>
<td><asp:TextBox id="PassWord" runat="server" TextMode="Password"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p><asp:Button id="BtSubmit" runat="server" Text="保存"></asp:Button></p>
<asp:Panel id="Panel2" runat="server">
<h4>修改密码</h4>
<table>
<tr>
<td>原密码</td>
<td><asp:TextBox id="OldPassWord" runat="server" TextMode="Password"></asp:TextBox></td>
</tr>
<tr>
<td>新密码</td>
<td><asp:TextBox id="NewPassWord" runat="server" TextMode="Password"></asp:TextBox></td>
</tr>
<tr>
<td></td>
<td><asp:Button id="BtPassWord" runat="server" Text="修改密码"></asp:Button></td>
</tr>
</table>
</asp:Panel>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
