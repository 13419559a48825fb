<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.ShortBoard" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>短板中心</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>短板中心</h3>
<asp:Button id="Button1" runat="server" Text="查询条件"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr>
<td><asp:Label id="Label1" runat="server">短版简述</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Title" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label2" runat="server">发表人</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Author" runat="server"></asp:TextBox></td>
<td><asp:DropDownList id="DropDownList1" runat="server">
<asp:ListItem Value="N">正常记录</asp:ListItem>
<asp:ListItem Value="Y">回收站</asp:ListItem>
</asp:DropDownList></td>
<td><asp:Button id="Button4" runat="server" Text="查询"></asp:Button>
<asp:Button id="Button2" runat="server" Text="更多条件↓"></asp:Button></td>
</tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="False">
<table>
<tr>
<td><asp:Label id="Label3" runat="server">短板内容</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label4" runat="server">重要性</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Prior" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label5" runat="server">克服率</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Rate" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label6" runat="server">相关员工</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加短板"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="放进回收站"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="短版简述" DataTextField="Melvovex_StarCRM_Title" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="ShortBoardEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="发表人" DataField="Melvovex_StarCRM_Author"></asp:BoundColumn>
<asp:BoundColumn HeaderText="发表日期" DataField="Melvovex_StarCRM_Time"></asp:BoundColumn>
<asp:BoundColumn HeaderText="重要性" DataField="Melvovex_StarCRM_Prior"></asp:BoundColumn>
<asp:BoundColumn HeaderText="克服率" DataField="Melvovex_StarCRM_Rate"></asp:BoundColumn>
<asp:BoundColumn HeaderText="相关部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:BoundColumn HeaderText="相关员工" DataField="Melvovex_StarCRM_Employee"></asp:BoundColumn>
<asp:BoundColumn HeaderText="公司级" DataField="Melvovex_StarCRM_IsCompany"></asp:BoundColumn>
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
