<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Login" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户关系管理系统 - 登录</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>客户关系管理系统</h3>
<table>
<tr><td>用户名：</td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td>密码：</td><td><asp:TextBox id="PassWord" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="BtLogin" runat="server" Text="登录"></asp:Button></td></tr>
</table>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
</form>
</body>
</html>
