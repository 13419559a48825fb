<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.TrainEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>培训讲座</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>培训讲座</h3>
<table>
<tr><td>编号：</td><td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
<tr><td>讲座名称：</td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td>讲师：</td><td><asp:TextBox id="Melvovex_StarCRM_ChairMan" runat="server"></asp:TextBox></td></tr>
<tr><td>地点：</td><td><asp:TextBox id="Melvovex_StarCRM_Address" runat="server"></asp:TextBox></td></tr>
<tr><td>参与人员：</td><td><asp:TextBox id="Melvovex_StarCRM_JionMan" runat="server"></asp:TextBox></td></tr>
<tr><td>开始时间：</td><td><asp:TextBox id="Melvovex_StarCRM_StartTime" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间追踪"></asp:ImageButton></td></tr>
<tr><td>结束时间：</td><td><asp:TextBox id="Melvovex_StarCRM_EndTime" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间追踪"></asp:ImageButton></td></tr>
<tr><td>讲座费用：</td><td><asp:TextBox id="Melvovex_StarCRM_Pay" runat="server"></asp:TextBox></td></tr>
<tr><td>所在部门：</td><td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td></tr>
</table>
<asp:Button id="Button1" runat="server" Text="其他选项"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td></td><td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox></td></tr>
<tr><td></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td></tr>
</table>
</asp:Panel>
<asp:Button id="Button5" runat="server" Text="讲座内容"></asp:Button>
<asp:Panel id="Panel3" runat="server" Visible="False">
<FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server"></FTB:FreeTextBox>
</asp:Panel>
<p>
<asp:Button id="BtSubmit" runat="server" Text="保存"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制为新记录"></asp:Button>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">表格打印</asp:ListItem>
<asp:ListItem Value="1">打印到Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button>
</p>
<asp:Label id="Msg" runat="server"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
