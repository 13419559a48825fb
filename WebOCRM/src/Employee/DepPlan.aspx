<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Employee.DepPlan" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>部门工作任务</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>部门工作任务</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">任务描述</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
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
<td><asp:Label id="Label6" runat="server">发表日期</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label7" runat="server">接受任务部门</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label3" runat="server">任务内容</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加部门任务"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="放进回收站"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="任务描述" DataTextField="Melvovex_StarCRM_Name" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="DepPlanEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="发表人" DataField="Melvovex_StarCRM_Author"></asp:BoundColumn>
<asp:BoundColumn HeaderText="接受任务部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:BoundColumn HeaderText="重要性" DataField="Melvovex_StarCRM_Prior"></asp:BoundColumn>
<asp:BoundColumn HeaderText="任务开始时间" DataField="Melvovex_StarCRM_StartTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="完成程度" DataField="Melvovex_StarCRM_Percent"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="回收站">
<ItemTemplate>
<asp:CheckBox id="ChkDelete" runat="server" Checked='<%# "Y".Equals(DataBinder.Eval(Container.DataItem,"DeleteFlag")) %>'></asp:CheckBox>
<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Id") %>'></asp:TextBox>
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
