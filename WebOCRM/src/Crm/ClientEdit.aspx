<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Crm.ClientEdit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>客户资料</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>客户资料</h3>
<table>
<tr><td><asp:Label id="Label1" runat="server">编号</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Id" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label2" runat="server">客户名称</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Name" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label3" runat="server">主要联系人</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Linkman" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton5" runat="server" ImageUrl="../image/blank.gif" AlternateText="打开联系人"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label4" runat="server">客户类别</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_ClinetType" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label5" runat="server">客户性质</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Character" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label6" runat="server">所处行业</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Vocation" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label7" runat="server">商业关系</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Relation" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label8" runat="server">电话</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Phone" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label9" runat="server">传真</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Fax" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label10" runat="server">跟进员工</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Employee" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton6" runat="server" ImageUrl="../image/blank.gif" AlternateText="打开员工"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label11" runat="server">第一次会谈时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_FirstTime" runat="server"></asp:TextBox> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label12" runat="server">最近联络时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_LatelyTime" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
</table>
<asp:Button id="Button1" runat="server" Text="详细资料"></asp:Button>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td><asp:Label id="Label13" runat="server">国家</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Country" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label14" runat="server">省份</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Provine" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label15" runat="server">地区</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Region" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label16" runat="server">城市</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_City" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label17" runat="server">公司主页</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_URL" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label18" runat="server">电子邮件</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Email" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label19" runat="server">地址</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Address" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label20" runat="server">邮编</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Postnum" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label21" runat="server">主要产品</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Mproduct" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label22" runat="server">主要用户</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Muser" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label23" runat="server">上级机构</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Pdetp" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label24" runat="server">主要机构</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Mdept" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label25" runat="server">法人代表</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Corporation" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label26" runat="server">总经理</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Manager" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label27" runat="server">员工数</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Peoples" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label28" runat="server">年营业额</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Turnover" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label29" runat="server">财务状况</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Fstatus" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label30" runat="server">注册时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_RegTime" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label31" runat="server">开户银行</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Bank" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label32" runat="server">银行账号</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_BankAccount" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label33" runat="server">经营范围</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Farea" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label34" runat="server">税号</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Tax" runat="server"></asp:TextBox></td></tr>
</table>
</asp:Panel>
<asp:Button id="Button4" runat="server" Text="备注"></asp:Button>
<asp:Panel id="Panel2" runat="server">
<table>
<tr><td><asp:Label id="Label35" runat="server">备注</asp:Label></td><td><FTB:FreeTextBox id="Melvovex_StarCRM_Info" runat="server" /></td></tr>
</table>
</asp:Panel>
<table>
<tr><td><asp:Label id="Label36" runat="server">相关部门</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Department" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label37" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Time" runat="server"></asp:TextBox> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../image/blank.gif" AlternateText="时间推算"></asp:ImageButton></td></tr>
<tr><td><asp:Label id="Label38" runat="server">录入人员</asp:Label></td><td><asp:TextBox id="Melvovex_StarCRM_Recorder" runat="server"></asp:TextBox></td></tr>
<tr><td><asp:Label id="Label39" runat="server">状态</asp:Label></td><td><asp:CheckBox id="Melvovex_StarCRM_IsPublic" runat="server" Text="公开"></asp:CheckBox> <asp:CheckBox id="Locked" runat="server" Text="锁定"></asp:CheckBox> <asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站"></asp:CheckBox></td></tr>
</table>
<asp:Button id="Button5" runat="server" Text="相关记录"></asp:Button>
<asp:Panel id="Panel3" runat="server" Visible="False">
<p>附件：<asp:Label id="Label40" runat="server"></asp:Label></p>
<p>图片：<asp:Label id="Label41" runat="server"></asp:Label></p>
<p><asp:Label id="Label42" runat="server"></asp:Label><asp:Label id="Label43" runat="server"></asp:Label><asp:Label id="Label44" runat="server"></asp:Label><asp:Label id="Label45" runat="server"></asp:Label><asp:Label id="Label46" runat="server"></asp:Label><asp:Label id="Label47" runat="server"></asp:Label><asp:Label id="Label48" runat="server"></asp:Label><asp:Label id="Label49" runat="server"></asp:Label><asp:Label id="Label50" runat="server"></asp:Label></p>
</asp:Panel>
<p>
打印：<asp:CheckBox id="CheckBox2" runat="server" Text="基本资料" Checked="True"></asp:CheckBox> <asp:CheckBox id="CheckBox1" runat="server" Text="备注"></asp:CheckBox>
<asp:DropDownList id="PrintList" runat="server">
<asp:ListItem Value="0">表格</asp:ListItem>
<asp:ListItem Value="1">Word</asp:ListItem>
</asp:DropDownList>
<asp:Button id="BtPrint" runat="server" Text="打印"></asp:Button>
</p>
<p>
<asp:Button id="BtSubmit" runat="server" Text="提交"></asp:Button>
<asp:Button id="Btcopy" runat="server" Text="复制记录"></asp:Button>
<asp:Button id="Btsearch" runat="server" Text="客户分析"></asp:Button>
<asp:Button id="Button3" runat="server" Text="客户分组"></asp:Button>
<asp:Button id="Button2" runat="server" Text="返回列表"></asp:Button>
</p>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Visible="False"></asp:DataGrid>
<asp:Label id="Msg" runat="server" ForeColor="Red"></asp:Label>
</form>
</body>
</html>
