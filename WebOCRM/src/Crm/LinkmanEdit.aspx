<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.LinkmanEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>联系人资料</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>联系人资料</h3>
<table>
<tr><td><asp:Label id="Label1" runat="server">编号</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label2" runat="server">联系人姓名</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label3" runat="server">性别</asp:Label></td><td><asp:RadioButtonList id="Melvovex_StarCRM_Sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="男">男</asp:ListItem>
<asp:ListItem Value="女">女</asp:ListItem>
<asp:ListItem Value="">未填</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td><asp:Label id="Label4" runat="server">公司</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Client" runat="server"></asp:TextBox> <asp:ImageButton id="ImageClient" runat="server" ImageUrl="../image/blank.gif" AlternateText="打开客户"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label5" runat="server">客户部门</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Dept" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label6" runat="server">联系人类型</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Class" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label7" runat="server">职业</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Work" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label8" runat="server">职位</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Postion" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label9" runat="server">职称</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Tech" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label10" runat="server">电话</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label11" runat="server">手机</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Mobile" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label12" runat="server">传真号码</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label13" runat="server">电子邮件</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox></td></tr>
</table>
<asp:Button id="Button1" runat="server" Text="详细资料"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td><asp:Label id="Label14" runat="server">生日</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Birthday" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label15" runat="server">国家</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Country" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label16" runat="server">城市</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_City" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label17" runat="server">地址</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Address" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label18" runat="server">邮编</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Postnum" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label19" runat="server">主页</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_URL" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label20" runat="server">兴趣爱好</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Like" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label21" runat="server">第一次会谈时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_FirstTime" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label22" runat="server">最近联络时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_LatelyTime" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label23" runat="server">年薪</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Salary" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label24" runat="server">籍贯</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_NationPlace" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label25" runat="server">民族</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Nation" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label26" runat="server">配偶姓名</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Mate" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label27" runat="server">紧急联系人姓名</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_ContactName" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label28" runat="server">紧急联系电话</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_ContactPhone" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label29" runat="server">身份证号码</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Identity" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label30" runat="server">开户银行</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Bank" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label31" runat="server">银行账户</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_ATM" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label32" runat="server">ICQ</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_ICQ" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label33" runat="server">OICQ</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_OICQ" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label34" runat="server">MSN</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_MSN" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label35" runat="server">小灵通</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_LT" runat="server"></asp:TextBox></td></tr>
</table>
</asp:Panel>
<asp:Button id="Button4" runat="server" Text="备注"></asp:Button>
<asp:Panel id="Panel2" runat="server">
<table>
<tr><td>备注</td><td><FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" /></td></tr>
</table>
</asp:Panel>
<table>
<tr><td><asp:Label id="Label36" runat="server">相关部门</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label37" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td>录入人员</td><td><asp:TextBox id="Melvovex_StarCRM_Recorder" runat="server"></asp:TextBox></td></tr>
<tr><td>状态</td><td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox> <asp:CheckBox id="Melvovex_StarCRM_IsMailList" runat="server" Text="邮件列表"></asp:CheckBox> <asp:CheckBox id="Melvovex_StarCRM_IsWeb" runat="server" Text="网站联系人"></asp:CheckBox> <asp:CheckBox id="Locked" runat="server" Text="锁定"></asp:CheckBox> <asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td></tr>
</table>
<asp:Button id="Button5" runat="server" Text="打印选项"></asp:Button>
<asp:Panel id="Panel3" runat="server" Visible="False">
<p>
打印：<asp:CheckBox id="CheckBox2" runat="server" Text="基本资料" Checked="True"></asp:CheckBox> <asp:CheckBox id="CheckBox1" runat="server" Text="备注"></asp:CheckBox>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">表格</asp:ListItem>
<asp:ListItem Value="1">Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
</p>
</asp:Panel>
<p>
<asp:Button id="BtSubmit" runat="server" Text="提交"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制记录"></asp:Button>
<asp:Button id="Btsearch" runat="server" Text="联系人分析"></asp:Button>
<asp:Button id="Button3" runat="server" Text="联系人分组"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button>
</p>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
</form>
</body>
</html>
