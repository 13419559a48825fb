<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.NavMenu1" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>导航菜单</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table border="0" cellspacing="0" cellpadding="2">
<tr>
<td><asp:Image id="Image71" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="客户"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image1" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../Crm/Client.aspx" Target="main">客户资料</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image2" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink2" runat="server" NavigateUrl="../Crm/Linkman.aspx" Target="main">联系人</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image3" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink3" runat="server" NavigateUrl="../Crm/Action.aspx" Target="main">客户行动</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image4" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink4" runat="server" NavigateUrl="../Crm/ActionCal.aspx" Target="main">行动日历</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image5" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink5" runat="server" NavigateUrl="../Crm/Service.aspx" Target="main">客户服务</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image6" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="../Crm/ServiceCal.aspx" Target="main">服务日历</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image7" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="../Crm/Project.aspx" Target="main">项目</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image8" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="../Crm/Analyse.aspx" Target="main">客户分析</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image9" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="../Crm/AnalyseView.aspx" Target="main">客户分析查看</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image10" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink10" runat="server" NavigateUrl="../Crm/AnalyseLinkman.aspx" Target="main">联系人分析</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image11" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="HyperLink11" runat="server" NavigateUrl="../Crm/AnalyseLinkmanView.aspx" Target="main">联系人分析查看</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image12" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink12" runat="server" NavigateUrl="../Crm/clcare.aspx" Target="main">客户关怀</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image72" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="人事"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image13" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink13" runat="server" NavigateUrl="../Employee/Department.aspx" Target="main">部门</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image14" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink14" runat="server" NavigateUrl="../Employee/DepPlan.aspx" Target="main">部门计划</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image15" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink15" runat="server" NavigateUrl="../Employee/Plan.aspx" Target="main">工作计划</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image16" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink16" runat="server" NavigateUrl="../Employee/PlanCal.aspx" Target="main">计划日历</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image17" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink17" runat="server" NavigateUrl="../Employee/Logs.aspx" Target="main">工作日志</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image18" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink18" runat="server" NavigateUrl="../Employee/LogsCal.aspx" Target="main">日志日历</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image19" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink19" runat="server" NavigateUrl="../Employee/ShortBoard.aspx" Target="main">短板中心</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image20" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink20" runat="server" NavigateUrl="../Employee/Embargain.aspx" Target="main">劳动合同</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image21" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink21" runat="server" NavigateUrl="../Employee/WhoOnLine.aspx" Target="main">在线员工</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image22" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink22" runat="server" NavigateUrl="../Employee/EmployeConfig.aspx" Target="main">员工设置</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image23" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink23" runat="server" NavigateUrl="../Employee/CareEm.aspx" Target="main">员工关怀</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image24" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink24" runat="server" NavigateUrl="../Employee/preSalary.aspx" Target="main">工资</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image25" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink25" runat="server" NavigateUrl="../Employee/EmployeeEdit.aspx?mode=add" Target="main">新增员工</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image73" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton3" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="办公"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image26" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink26" runat="server" NavigateUrl="../Office/Notes.aspx" Target="main">备忘录</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image27" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink27" runat="server" NavigateUrl="../Office/NeedMoney.aspx" Target="main">借款申请</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image28" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink28" runat="server" NavigateUrl="../Office/NeedReimb.aspx" Target="main">报销申请</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image29" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink29" runat="server" NavigateUrl="../Office/OutSide.aspx" Target="main">外出登记</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image30" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink30" runat="server" NavigateUrl="../Office/Leave.aspx" Target="main">请假</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image31" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink31" runat="server" NavigateUrl="../Office/Meeting.aspx" Target="main">会议</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image32" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink32" runat="server" NavigateUrl="../Office/Knowledge.aspx" Target="main">知识库</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image33" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink33" runat="server" NavigateUrl="../Office/Train.aspx" Target="main">培训讲座</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image34" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink34" runat="server" NavigateUrl="../Office/Bargain.aspx" Target="main">合同</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image35" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink35" runat="server" NavigateUrl="../Office/Files.aspx" Target="main">文件管理</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image36" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink36" runat="server" NavigateUrl="../Office/FileUpload.aspx" Target="main">上传文件</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image37" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink37" runat="server" NavigateUrl="../Office/Canvas.aspx" Target="main">画板</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image38" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink38" runat="server" NavigateUrl="../Office/Doc.aspx" Target="main">文档</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image74" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton4" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="网站"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel4" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image39" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink39" runat="server" NavigateUrl="../Tools/Editor.aspx" Target="main">网页编辑</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image75" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton5" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="库存"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel5" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image40" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink40" runat="server" NavigateUrl="../Storehouse/Provide.aspx" Target="main">供应商</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image41" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink41" runat="server" NavigateUrl="../Storehouse/Storehouse.aspx" Target="main">仓库</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image42" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink42" runat="server" NavigateUrl="../Storehouse/Storein.aspx" Target="main">入库</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image43" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink43" runat="server" NavigateUrl="../Storehouse/Storeout.aspx" Target="main">出库</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image76" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton6" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="销售"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel6" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image44" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink44" runat="server" NavigateUrl="../Office/Bargain.aspx" Target="main">销售合同</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image45" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink45" runat="server" NavigateUrl="../Storehouse/Storeout.aspx" Target="main">销售出库</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image77" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton7" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="消息"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel7" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image46" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink46" runat="server" NavigateUrl="../Message/Inbox.aspx" Target="main">收件箱</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image47" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink47" runat="server" NavigateUrl="../Message/AddMsg.aspx?type=New" Target="main">写消息</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image78" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton8" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="工具"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel8" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image48" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink48" runat="server" NavigateUrl="../Tools/CitySearch.aspx" Target="main">城市查询</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image49" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink49" runat="server" NavigateUrl="../Tools/Calendar.aspx" Target="main">日历</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image50" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink50" runat="server" NavigateUrl="../Tools/Asport.aspx" Target="main">便民查询</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image51" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink51" runat="server" NavigateUrl="../Tools/Editor.aspx" Target="main">编辑器</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image79" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton9" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="系统管理员"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel9" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image52" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink52" runat="server" NavigateUrl="../Config/index.aspx" Target="main">系统管理</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image53" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink53" runat="server" NavigateUrl="../Config/Config.aspx" Target="main">公司设置</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image54" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink54" runat="server" NavigateUrl="../Config/Backup.aspx" Target="main">数据备份</asp:HyperLink></td></tr>
<tr><td><asp:Image id="Image55" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink55" runat="server" NavigateUrl="../include/performanceCounter.aspx" Target="main">性能计数器</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
<tr>
<td><asp:Image id="Image80" runat="server" ImageUrl="../image/pic072.gif"></asp:Image></td>
<td><asp:ImageButton id="ImageButton10" runat="server" ImageUrl="../image/pic/admin_left_3.gif" AlternateText="帮助"></asp:ImageButton></td>
</tr>
<tr>
<td></td>
<td>
<asp:Panel id="Panel10" runat="server">
<table border="0" cellspacing="0" cellpadding="1">
<tr><td><asp:Image id="Image56" runat="server" ImageUrl="../image/blank.gif"></asp:Image></td><td><asp:HyperLink id="Hyperlink56" runat="server" NavigateUrl="../Help/about.aspx" Target="main">关于</asp:HyperLink></td></tr>
</table>
</asp:Panel>
</td>
</tr>
</table>
</form>
</body>
</html>
