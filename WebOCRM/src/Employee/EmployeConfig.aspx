<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.EmployeConfig" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>员工设置</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>员工设置</h3>
<p><asp:Button id="Button1" runat="server" Text="个人资料"></asp:Button></p>
<asp:Panel id="Panel1" runat="server" Visible="False">
<p><a href="EmployeeEdit.aspx">察看个人资料，修改密码</a></p>
</asp:Panel>
<p><asp:Button id="Button2" runat="server" Text="员工管理"></asp:Button></p>
<asp:Panel id="Panel2" runat="server" Visible="False">
<p><a href="EmployeeEdit.aspx?mode=add">新增员工</a>（系统管理员）</p>
</asp:Panel>
<p><asp:Button id="Button4" runat="server" Text="部门"></asp:Button></p>
<asp:Panel id="Panel3" runat="server" Visible="False">
<p><a href="Department.aspx">部门列表</a></p>
</asp:Panel>
<p><asp:Button id="Button3" runat="server" Text="在线员工"></asp:Button></p>
<asp:Panel id="Panel4" runat="server" Visible="False">
<p><a href="WhoOnLine.aspx">在线员工列表</a></p>
</asp:Panel>
</form>
</body>
</html>
