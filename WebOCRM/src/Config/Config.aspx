<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Config.Config" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>公司信息设置</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">公司信息设置</asp:Label></h3>
<table>
<tr><td><asp:Label id="Label2" runat="server">公司名称：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label3" runat="server">负责人：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Director" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label9" runat="server">联系人：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label11" runat="server">成立时间：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_BuildTime" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label4" runat="server">电话：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label5" runat="server">传真：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label6" runat="server">地址：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Address" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label7" runat="server">邮政编码：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Postnum" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label8" runat="server">网址：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_URL" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label10" runat="server">电子邮件：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label12" runat="server">SMTP服务器：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Smtp" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label13" runat="server">SMTP密码：</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_SmtpPassword" runat="server"></asp:TextBox></td></tr>
<tr><td>公司简介：</td><td><FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="保存"></asp:Button></td></tr>
</table>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
</form>
</body>
</html>
