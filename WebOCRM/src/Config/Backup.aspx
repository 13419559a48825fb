<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Config.Backup" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>数据备份</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Image id="Image1" runat="server" ImageUrl="../image/blank.gif"></asp:Image>数据备份<asp:Image id="Image2" runat="server" ImageUrl="../image/blank.gif"></asp:Image></h3>
<table>
<tr><td><asp:Label id="Label1" runat="server">备份文件路径：</asp:Label></td><td><asp:TextBox id="TextBox1" runat="server" Columns="50"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="备份"></asp:Button></td></tr>
</table>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
</form>
</body>
</html>
