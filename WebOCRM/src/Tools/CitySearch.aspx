<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Tools.CitySearch" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>城市区号邮编查询</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>城市区号邮编查询</h3>
<table>
<tr>
<td valign="top"><asp:ListBox id="Lprovince" runat="server" AutoPostBack="True" Rows="15"></asp:ListBox></td>
<td valign="top">
<table>
<tr><td><asp:Label id="Label1" runat="server">区号：</asp:Label></td><td><asp:TextBox id="AreaCoding" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label2" runat="server">邮编：</asp:Label></td><td><asp:TextBox id="ZIP" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label3" runat="server">城市：</asp:Label></td><td><asp:TextBox id="City" runat="server"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="查询"></asp:Button></td></tr>
</table>
<asp:Label id="Label4" runat="server">查询结果：</asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="City" HeaderText="城市"></asp:BoundColumn>
<asp:BoundColumn DataField="AreaCoding" HeaderText="区号"></asp:BoundColumn>
<asp:BoundColumn DataField="ZIP" HeaderText="邮编"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Msg" runat="server"></asp:Label>
</td>
</tr>
</table>
</form>
</body>
</html>
