<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.ServiceEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户服务记录</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>客户服务记录</h3>
<p><asp:Button id="Button1" runat="server" Text="基本信息↓"></asp:Button></p>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td>编号</td>
<td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td>
<td><asp:Label id="Label1" runat="server">员工姓名</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label2" runat="server">问题简述</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Title" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label3" runat="server">配合人员</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_CoName" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label6" runat="server">填写日期</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="距今时间"></asp:ImageButton></td>
<td><asp:Label id="Label4" runat="server">服务类型</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Type" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label7" runat="server">问题及解决方法</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Way" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label10" runat="server">完成率</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Rate" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label5" runat="server">开始时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_FromTime" runat="server"></asp:TextBox>
<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="距今时间"></asp:ImageButton></td>
<td><asp:Label id="Label8" runat="server">结束时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_ToTime" runat="server"></asp:TextBox>
<asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../image/blank.gif" AlternateText="距今时间"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label9" runat="server">重要性</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Prior" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label13" runat="server">费用</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Money" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label16" runat="server">涉及客户</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageClient" runat="server" ImageUrl="../image/blank.gif" AlternateText="查看客户"></asp:ImageButton></td>
<td><asp:Label id="Label12" runat="server">涉及联系人</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageLinkman" runat="server" ImageUrl="../image/blank.gif" AlternateText="查看联系人"></asp:ImageButton></td>
</tr>
<tr>
<td><asp:Label id="Label11" runat="server">相关项目</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Project" runat="server"></asp:TextBox>
<asp:ImageButton id="ImageProject" runat="server" ImageUrl="../image/blank.gif" AlternateText="查看项目"></asp:ImageButton></td>
<td><asp:Label id="Label14" runat="server">所在部门</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td></td>
<td colspan="3"><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox>
<asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td>
</tr>
</table>
</asp:Panel>
<p><asp:Button id="Button5" runat="server" Text="内容↓"></asp:Button></p>
<asp:Panel id="Panel3" runat="server" Visible="False">
<FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" />
</asp:Panel>
<p>
<asp:Button id="BtSubmit" runat="server" Text="提交"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制记录"></asp:Button>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">打印表格</asp:ListItem>
<asp:ListItem Value="1">导出Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button>
<asp:Button id="Button3" runat="server" Text="日历视图"></asp:Button>
</p>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
