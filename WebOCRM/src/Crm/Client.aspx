<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.Client" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户管理</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>客户管理</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">客户名称</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label2" runat="server">联系人</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox></td>
<td>
<asp:DropDownList id="DropDownList1" runat="server">
<asp:ListItem Value="N">正常记录</asp:ListItem>
<asp:ListItem Value="Y">回收站</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="查询"></asp:Button>
<asp:Button id="Button2" runat="server" Text="更多条件↓"></asp:Button>
</td>
</tr>
</table>
<asp:Panel id="Panel1" runat="server" Visible="False">
<table>
<tr>
<td><asp:Label id="Label3" runat="server">客户类别</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_ClinetType" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label4" runat="server">客户性质</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Character" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label5" runat="server">所处行业</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Vocation" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label6" runat="server">城市</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_City" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label7" runat="server">地区</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Region" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label8" runat="server">电话</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label9" runat="server">传真</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label10" runat="server">电子邮件</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label11" runat="server">公司主页</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_URL" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label12" runat="server">主要产品</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Mproduct" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加客户"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="删除所选"></asp:Button>
<asp:Button id="Button5" runat="server" Text="客户分组"></asp:Button>
导出：<asp:LinkButton id="ExportExcel" runat="server">Excel</asp:LinkButton>
<asp:LinkButton id="LinkButton1" runat="server">Word</asp:LinkButton>
<asp:LinkButton id="ExportPowerPoint" runat="server">PowerPoint</asp:LinkButton>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="Melvovex_StarCRM_Id" HeaderText="选择编号"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="ClientEdit.aspx?id={0}" HeaderText="查看"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Name" HeaderText="客户名称"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Linkman" HeaderText="主要联系人"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_ClinetType" HeaderText="客户类别"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Vocation" HeaderText="所处行业"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Phone" HeaderText="电话"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Fax" HeaderText="传真"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Email" HeaderText="电子邮件"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_City" HeaderText="城市"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="删除">
<ItemTemplate>
<asp:CheckBox id="ChkDelete" runat="server"></asp:CheckBox>
<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Id") %>'></asp:TextBox>
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</form>
</body>
</html>
