<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Message.Inbox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>在线消息</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr>
<td><asp:ImageButton id="Button1" runat="server" ImageUrl="../image/blank.gif" AlternateText="收件箱" ToolTip="收件箱" Width="16" Height="16" BorderWidth="1"></asp:ImageButton>收件箱</td>
<td><asp:ImageButton id="Button2" runat="server" ImageUrl="../image/blank.gif" AlternateText="发件箱" ToolTip="发件箱" Width="16" Height="16" BorderWidth="1"></asp:ImageButton>发件箱</td>
<td><asp:ImageButton id="Button3" runat="server" ImageUrl="../image/blank.gif" AlternateText="回收站" ToolTip="回收站" Width="16" Height="16" BorderWidth="1"></asp:ImageButton>回收站</td>
</tr>
</table>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True">
<PagerStyle Mode="NumericPages"></PagerStyle>
<Columns>
<asp:BoundColumn DataField="Melvovex_StarCRM_From" HeaderText="发信人"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_To" HeaderText="收信人"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="标题">
<ItemTemplate><a href="Info.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Id") %>"><%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Melvovex_StarCRM_Title"))) %></a></ItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Type" HeaderText="类型"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Time" HeaderText="发送时间"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_IsChecked" HeaderText="已读"></asp:BoundColumn>
<asp:BoundColumn DataField="Melvovex_StarCRM_Readtime" HeaderText="阅读时间"></asp:BoundColumn>
<asp:HyperLinkColumn DataNavigateUrlField="Melvovex_StarCRM_Id" DataNavigateUrlFormatString="DelMsg.aspx?id={0}" Text="删除" HeaderText="删除"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
