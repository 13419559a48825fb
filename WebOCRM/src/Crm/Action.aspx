<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.Action" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>行动计划</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>行动计划</h3>
<table>
<tr>
<td><asp:Label id="Label1" runat="server">员工姓名</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label2" runat="server">行动标题</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Title" runat="server"></asp:TextBox></td>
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
<td><asp:Label id="Label4" runat="server">填写日期</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label5" runat="server">配合人员</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_CoName" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label7" runat="server">行动类型</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Type" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label3" runat="server">开始时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_FromTime" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label8" runat="server">结束时间</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_ToTime" runat="server"></asp:TextBox></td>
<td><asp:Label id="Label6" runat="server">涉及联系人</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox></td>
</tr>
<tr>
<td><asp:Label id="Label9" runat="server">内容</asp:Label></td>
<td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td>
</tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加行动计划"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="删除选择项"></asp:Button>
<asp:Button id="Button3" runat="server" Text="日历视图"></asp:Button>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AllowPaging="True" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn HeaderText="行动标题" DataTextField="Melvovex_StarCRM_Title" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="ActionEdit.aspx?id={0}&amp;mode=edit"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="员工姓名" DataField="Melvovex_StarCRM_Name"></asp:BoundColumn>
<asp:BoundColumn HeaderText="行动类型" DataField="Melvovex_StarCRM_Type"></asp:BoundColumn>
<asp:BoundColumn HeaderText="开始时间" DataField="Melvovex_StarCRM_FromTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="结束时间" DataField="Melvovex_StarCRM_ToTime"></asp:BoundColumn>
<asp:BoundColumn HeaderText="涉及客户" DataField="Melvovex_StarCRM_Client"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="删除">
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
