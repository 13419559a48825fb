<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Office.FileUpload" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>上传文件</title>
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>上传文件</h3>
<table>
<tr><td>文件：</td><td><input id="File1" type="file" runat="server"></td></tr>
<tr><td>说明：</td><td><asp:TextBox id="Melvovex_StarCRM_Info" runat="server"></asp:TextBox></td></tr>
<tr><td>类别：</td><td><asp:TextBox id="Melvovex_StarCRM_Class" runat="server"></asp:TextBox></td></tr>
<tr><td>重要性：</td><td><asp:TextBox id="Melvovex_StarCRM_Prior" runat="server"></asp:TextBox></td></tr>
<tr><td>相关客户：</td><td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox></td></tr>
<tr><td>相关联系人：</td><td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox></td></tr>
<tr><td>相关项目：</td><td><asp:TextBox id="Melvovex_StarCRM_Project" runat="server"></asp:TextBox></td></tr>
<tr><td>相关员工：</td><td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox></td></tr>
<tr><td></td><td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox></td></tr>
</table>
<p>
<input id="Submit1" type="submit" value="上传" runat="server">
<input id="Button1" type="button" value="返回文件列表" runat="server">
</p>
<div id="message" runat="server"></div>
</form>
</body>
</html>
