<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.Notes" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>公告通知</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>公告通知</h3>
<table>
<tr><td>通知简述：</td><td><asp:TextBox id="Melvovex_StarCRM_Title" runat="server"></asp:TextBox></td>
<td>发表人：</td><td><asp:TextBox id="Melvovex_StarCRM_Author" runat="server"></asp:TextBox></td>
<td><asp:DropDownList id="DropDownList1" runat="server">
<asp:ListItem Value="N">正常记录</asp:ListItem>
<asp:ListItem Value="Y">回收站</asp:ListItem>
</asp:DropDownList></td>
<td><asp:Button id="Button1" runat="server" Text="查询"></asp:Button>
<asp:Button id="Button2" runat="server" Text="更多条件↓"></asp:Button></td></tr>
</table>
<asp:Panel id="Panel1" runat="server" Visible="False">
<table>
<tr><td>日期：</td><td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox></td>
<td>部门：</td><td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td>
<td>内容：</td><td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td></tr>
</table>
</asp:Panel>
<p>
<asp:Button id="ImBtAdd" runat="server" Text="添加"></asp:Button>
<asp:Button id="BtnDelete" runat="server" Text="放入回收站"></asp:Button>
</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:HyperLinkColumn HeaderText="通知简述" DataTextField="Melvovex_StarCRM_Title" DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="NotesEdit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:BoundColumn HeaderText="发表人" DataField="Melvovex_StarCRM_Author"></asp:BoundColumn>
<asp:BoundColumn HeaderText="发表日期" DataField="Melvovex_StarCRM_Time"></asp:BoundColumn>
<asp:BoundColumn HeaderText="所在部门" DataField="Melvovex_StarCRM_Department"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="回收站">
<ItemTemplate>
<asp:CheckBox id="ChkDelete" runat="server" Checked='<%# "Y".Equals(DataBinder.Eval(Container.DataItem,"DeleteFlag")) %>'></asp:CheckBox>
<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Id") %>'></asp:TextBox>
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server"></asp:Label>
</form>
</body>
</html>
