<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.Embargain" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>劳动合同</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>劳动合同</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">项目名称</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Project" runat="server"></asp:TextBox></td>
<td><asp:DropDownList id="DropDownList1" runat="server">
<asp:ListItem Value="N">正常记录</asp:ListItem>
<asp:ListItem Value="Y">回收站</asp:ListItem>
</asp:DropDownList></td>
<td><asp:Button id="Button1" runat="server" Text="查询"></asp:Button>
<asp:Button id="Button2" runat="server" Text="更多条件↓"></asp:Button></td>
</tr>
</table>
<asp:Panel id="Panel1" runat="server" Visible="False">
<table>
<tr>
<td><asp:Label id="Label2" runat="server">合同内容</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label4" runat="server">签署地点</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_subscribe" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label5" runat="server">甲方</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_A" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label7" runat="server">乙方</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_B" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加合同"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="放进回收站"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="项目名称" DataTextField="Melvovex_StarCRM_Project" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="EmBargainEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="签署地点" DataField="Melvovex_StarCRM_subscribe"></asp:BoundColumn>
<asp:BoundColumn HeaderText="甲方" DataField="Melvovex_StarCRM_A"></asp:BoundColumn>
<asp:BoundColumn HeaderText="乙方" DataField="Melvovex_StarCRM_B"></asp:BoundColumn>
<asp:BoundColumn HeaderText="甲方签字日期" DataField="Melvovex_StarCRM_ASignDate"></asp:BoundColumn>
<asp:BoundColumn HeaderText="乙方签字日期" DataField="Melvovex_StarCRM_BSginDate"></asp:BoundColumn>
<asp:BoundColumn HeaderText="部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="回收站">
<ItemTemplate>
<asp:CheckBox id="ChkDelete" runat="server"></asp:CheckBox>
<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Id") %>'></asp:TextBox>
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
