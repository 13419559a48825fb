<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.ProjectEdit" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>项目与机会</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>项目与机会</h3>
<p><asp:Button id="Button1" runat="server" Text="基本信息↓"></asp:Button></p>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td>项目编号</td>
<td><asp:TextBox id="ProjectId" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label2" runat="server">项目名称</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Project" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label3" runat="server">相关客户</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageClient" runat="server" ImageUrl="../image/blank.gif" AlternateText="查看客户"></asp:ImageButton></td>
<td><asp:Label id="Label4" runat="server">相关员工</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageEmployee" runat="server" ImageUrl="../image/blank.gif" AlternateText="查看员工"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label5" runat="server">相关订单编号</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Order" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label6" runat="server">项目估计总账</asp:Label></td>
<td><asp:TextBox id="SumCount" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label7" runat="server">项目开始日期</asp:Label></td>
<td><asp:TextBox id="StartTime" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="距今时间"></asp:ImageButton></td>
<td><asp:Label id="Label8" runat="server">项目结束日期</asp:Label></td>
<td><asp:TextBox id="EndTime" runat="server"></asp:TextBox>
<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="距今时间"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td colspan="3"><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td>
</tr>
</table>
</asp:Panel>
<p><asp:Button id="Button2" runat="server" Text="项目说明↓"></asp:Button></p>
<asp:Panel id="Panel2" runat="server">
<asp:TextBox id="Info" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox>
</asp:Panel>
<p>
<asp:Button id="BtEdit" runat="server" Text="确定"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制项目"></asp:Button>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">打印表格</asp:ListItem>
<asp:ListItem Value="1">导出Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button3" runat="server" Text="打印"></asp:Button>
<asp:Button id="Back" runat="server" Text="返回列表"></asp:Button>
</p>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
