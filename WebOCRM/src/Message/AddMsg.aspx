<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Message.AddMsg" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>写消息</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td>发信人：</td><td><asp:Label id="Melvovex_StarCRM_From" runat="server"></asp:Label></td></tr>
<tr><td>发送对象：</td><td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox></td></tr>
<tr><td>标题：</td><td><asp:TextBox id="Melvovex_StarCRM_Title" runat="server" Columns="50"></asp:TextBox></td></tr>
<tr><td>类型：</td><td><asp:DropDownList id="Melvovex_StarCRM_Type" runat="server">
<asp:ListItem>普通</asp:ListItem>
<asp:ListItem>重要</asp:ListItem>
<asp:ListItem>紧急</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td>外部Email：</td><td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox>（填写后同时发送邮件）</td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox></td></tr>
<tr><td></td><td>
<asp:Button id="Button2" runat="server" Text="发送"></asp:Button>
<asp:Button id="Button3" runat="server" Text="返回"></asp:Button>
</td></tr>
</table>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
<asp:Label id="Msg1" runat="server" ForeColor="Red"></asp:Label>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
</form>
</body>
</html>
