<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.Linkman" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>联系人管理</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>联系人管理</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">姓名</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label3" runat="server">客户名称</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox></td>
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
<td><asp:Label id="Label2" runat="server">性别</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Sex" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label4" runat="server">类别</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Class" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label5" runat="server">工作</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Work" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label6" runat="server">职位</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Postion" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label7" runat="server">电话</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label8" runat="server">手机</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Mobile" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label9" runat="server">传真</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label10" runat="server">电子邮件</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label11" runat="server">城市</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_City" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加联系人"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="删除所选"></asp:Button>
<asp:Button id="Button5" runat="server" Text="联系人分组"></asp:Button>
导出：<asp:LinkButton id="ExportExcel" runat="server">Excel</asp:LinkButton>
<asp:LinkButton id="ExportWord" runat="server">Word</asp:LinkButton>
<asp:LinkButton id="ExportPowerPoint" runat="server">PowerPoint</asp:LinkButton>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="Melvovex_StarCRM_Id" HeaderText="选择编号"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="LinkmanEdit.aspx?id={0}" HeaderText="查看"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Name" HeaderText="姓名"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Sex" HeaderText="性别"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Client" HeaderText="客户名称"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Dept" HeaderText="部门"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Postion" HeaderText="职位"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Phone" HeaderText="电话"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Mobile" HeaderText="手机"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Email" HeaderText="电子邮件"></asp:BoundColumn>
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
