<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Storehouse.ProvideEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>供应商</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>供应商</h3>
<table>
<tr><td><asp:Label id="Label1" runat="server">供应商名称：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label2" runat="server">成为供应时间：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label16" runat="server">结束供应时间：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_TimeLimit" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label17" runat="server">联系人姓名：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label10" runat="server">电话号码：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label11" runat="server">相关部门：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td></tr>
<tr><td></td><td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox></td></tr>
</table>
<asp:Button id="Button1" runat="server" Text="详细信息↓"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td><asp:Label id="Label5" runat="server">传真号码：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label15" runat="server">国家：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Country" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label7" runat="server">省份：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Province" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label3" runat="server">城市：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_City" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label14" runat="server">地区：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Region" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label6" runat="server">地址：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Address" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label4" runat="server">邮政编码：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Postnum" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label8" runat="server">开户银行：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Bank" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label9" runat="server">银行账户：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_BankAccount" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label13" runat="server">网址：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_URL" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label12" runat="server">电子邮件：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Mail" runat="server"></asp:TextBox></td></tr>
<tr><td>其他信息：</td><td><FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Button id="Button5" runat="server" Text="记录信息↓"></asp:Button>
<asp:Panel id="Panel3" runat="server" Visible="False">
<table>
<tr><td>编号：</td><td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server"></asp:TextBox></td></tr>
<tr><td></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td></tr>
</table>
</asp:Panel>
<p>
<asp:Button id="BtSubmit" runat="server" Text="提交"></asp:Button>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button>
</p>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
