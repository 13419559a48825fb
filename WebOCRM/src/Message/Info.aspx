<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Message.Info" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>阅读消息</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td>发信人：</td><td><asp:Label id="Melvovex_StarCRM_From" runat="server"></asp:Label></td></tr>
<tr><td>收信人：</td><td><asp:Label id="Melvovex_StarCRM_To" runat="server"></asp:Label></td></tr>
<tr><td>发送时间：</td><td><asp:Label id="Melvovex_StarCRM_Time" runat="server"></asp:Label></td></tr>
<tr><td>外部邮箱：</td><td><asp:Label id="Melvovex_StarCRM_Email" runat="server"></asp:Label></td></tr>
<tr><td>消息标题：</td><td><asp:Label id="Melvovex_StarCRM_Title" runat="server"></asp:Label></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server" TextMode="MultiLine" Rows="10" Columns="60" ReadOnly="True"></asp:TextBox></td></tr>
<tr><td></td><td>
<asp:Button id="Button1" runat="server" Text="写新消息"></asp:Button>
<asp:Button id="Button2" runat="server" Text="回复"></asp:Button>
<asp:Button id="Button3" runat="server" Text="打印"></asp:Button>
</td></tr>
</table>
</form>
</body>
</html>
