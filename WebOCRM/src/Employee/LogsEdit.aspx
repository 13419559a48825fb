<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.LogsEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>工作日志</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>工作日志</h3>
<asp:Button id="Button1" runat="server" Text="基本信息"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td>编号</td>
<td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td>
<td><asp:Label id="Label1" runat="server">员工姓名</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label2" runat="server">填写日期</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label3" runat="server">所在部门</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label4" runat="server">做了什么</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Result" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label5" runat="server">配合人员</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_CoName" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label6" runat="server">问题与方法</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Way" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label13" runat="server">费用</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Money" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label7" runat="server">出发地点</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_From" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label8" runat="server">开始时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_FromTime" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间间隔" ToolTip="时间间隔" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label9" runat="server">到达地点</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_To" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label10" runat="server">结束时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_ToTime" runat="server"></asp:TextBox>
<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间间隔" ToolTip="时间间隔" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label11" runat="server">涉及客户</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageClient" runat="server" ImageUrl="../image/blank.gif" AlternateText="客户资料" ToolTip="客户资料" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
<td><asp:Label id="Label12" runat="server">涉及联系人</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageLinkman" runat="server" ImageUrl="../image/blank.gif" AlternateText="联系人资料" ToolTip="联系人资料" Width="16" Height="16" BorderWidth="1"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td colspan="3"><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox>
<asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td>
</tr>
</table>
</asp:Panel>
<asp:Button id="Button5" runat="server" Text="详细内容"></asp:Button>
<asp:Panel id="Panel3" runat="server" Visible="False">
<table>
<tr>
<td>详细内容</td>
<td><FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server"></FTB:FreeTextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="BtSubmit" runat="server" Text="确定"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制"></asp:Button>
<asp:Button id="Button3" runat="server" Text="日历"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回"></asp:Button>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">打印表格</asp:ListItem>
<asp:ListItem Value="1">导出Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
</p>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
