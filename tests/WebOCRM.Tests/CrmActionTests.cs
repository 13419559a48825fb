/*
 * Drives the action-plan, service and project pages through Browser against the shared site,
 * checking each page's answer and, through site.Sql, the rows it left in the database. Tests log
 * in as fresh employees with a chosen role and department, or insert rows directly, and then add,
 * edit, page, print or open records. They check the markup and what the pages refuse: invalid
 * dates and numbers, other departments and read-only roles. Each test uses its own names, titles
 * and departments, because the fixture and its database are shared by the whole Site collection
 * and rows from other tests stay in it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	/// <summary>Action plans, service records and projects (Crm/Action*, Service*, Project*).</summary>
	[Collection("Site")]
	public class CrmActionTests
	{
		private readonly SiteFixture site;

		public CrmActionTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Creates the employee with password pw in the given role and department, then logs a new
		/// Browser in as that employee. Later requests from that Browser run under this login.
		/// </summary>
		private Browser LoginAs(string name, string role, string department)
		{
			site.AddEmployee(name, "pw", "客户", role, department);
			Browser browser = new Browser(site);
			browser.Login(name, "pw");
			return browser;
		}

		/// <summary>What the calendar shows in the cell of the given day of the month shown.</summary>
		private static string DayCell(Page calendar, int day)
		{
			// The cell must start with a link whose text is exactly the day, so day 1 does not
			// match the link for 11. The group is what follows that link up to the end of the
			// cell, and it is empty when no cell matches.
			return Regex.Match(calendar.Html, "<td[^>]*><a[^>]*>" + day + "</a>(.*?)</td>", RegexOptions.Singleline).Groups[1].Value;
		}

		private static Page ShowMonth(Browser browser, Page calendar, string month, string year)
		{
			// Posts back as the month list's AutoPostBack would, sending month and year together
			// so the calendar shows that month of that year.
			return browser.PostBack(calendar, "MonthSelect", "", Values("MonthSelect", month, "YearSelect", year));
		}

		[Fact]
		public void ActionPlanIsAddedWithValidTimesAndEditedByItsOwner()
		{
			Browser browser = LoginAs("行动员工甲", "操作员", "行动一部");
			// The add button redirects to the edit page in add mode, with the name field already
			// holding the logged-in employee.
			Page add = browser.Submit(browser.Get("Crm/Action.aspx"), "ImBtAdd");
			Assert.EndsWith("/Crm/ActionEdit.aspx?mode=add", add.Url.PathAndQuery);
			Assert.Contains("value=\"行动员工甲\"", add.Element("Melvovex_StarCRM_Name"));

			// Only the start time is invalid, so the validator summary must name that field alone,
			// and nothing may be saved.
			Page wrong = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Title", "拜访行动甲", "Melvovex_StarCRM_FromTime", "下周一", "Melvovex_StarCRM_ToTime", "2021-03-16"));
			Assert.Contains("<td>开始时间</td><td>不是有效的日期</td>", wrong.Html);
			Assert.DoesNotContain("结束时间</td><td>不是", wrong.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Action where Melvovex_StarCRM_Title='拜访行动甲'"));

			// Submitting from the refused page keeps the title and end time it echoed back; only
			// the start time is replaced.
			Page saved = browser.Submit(wrong, "BtSubmit", Values("Melvovex_StarCRM_FromTime", "2021-03-15"));
			Assert.Contains("已成功添加记录", saved.Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Action where Melvovex_StarCRM_Title='拜访行动甲' and Melvovex_StarCRM_Name='行动员工甲' and Melvovex_StarCRM_Department='行动一部'");
			Assert.NotEqual("", id);

			Page list = browser.Get("Crm/Action.aspx");
			// The list's link escapes the ampersand as &amp; in the markup.
			Assert.Contains("<a href=\"ActionEdit.aspx?id=" + id + "&amp;mode=edit\">拜访行动甲</a>", list.Html);
			Page edit = browser.Get("Crm/ActionEdit.aspx?id=" + id + "&mode=edit");
			Assert.Contains("value=\"2021-03-15\"", edit.Element("Melvovex_StarCRM_FromTime"));
			Page edited = browser.Submit(edit, "BtSubmit", Values("Melvovex_StarCRM_Way", "电话回访"));
			Assert.Contains("已成功修改记录", edited.Html);
			// Changing only the way must leave the start time as it was. The expected value joins
			// both columns with a bar.
			Assert.Equal("电话回访|2021-03-15", site.Sql("select Melvovex_StarCRM_Way, Melvovex_StarCRM_FromTime from Melvovex_StarCRM_Action where Melvovex_StarCRM_Id=" + id));
		}

		[Fact]
		public void ActionCalendarShowsTheTitleOnItsDayAndTheOwnerToAnAdministrator()
		{
			// The row is inserted directly under the owner's name and department, so the owner's
			// calendar lists it without going through the edit page.
			site.Sql("insert into Melvovex_StarCRM_Action (Melvovex_StarCRM_Name,Melvovex_StarCRM_Title,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_ToTime,Melvovex_StarCRM_Department) values ('行动员工乙','日历行动乙','2021-03-15','2021-03-15','行动二部')");
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Action where Melvovex_StarCRM_Title='日历行动乙'");
			Browser owner = LoginAs("行动员工乙", "操作员", "行动二部");
			Page march = ShowMonth(owner, owner.Get("Crm/ActionCal.aspx"), "3", "2021");
			// The calendar writes this link with an unquoted href and a space before the closing
			// bracket, and only in the cell of the 15th.
			Assert.Contains("<a href=ActionEdit.aspx?id=" + id + "&mode=edit >日历行动乙</a>", DayCell(march, 15));
			Assert.DoesNotContain("日历行动乙", DayCell(march, 16));

			Browser manager = LoginAs("行动经理乙", "管理员", "行动二部");
			// The year list's postback also shows the chosen month. To an administrator, the entry
			// carries the owner's name before a colon.
			Page year = manager.PostBack(manager.Get("Crm/ActionCal.aspx"), "YearSelect", "", Values("MonthSelect", "3", "YearSelect", "2021"));
			Assert.Contains("行动员工乙:日历行动乙", DayCell(year, 15));
		}

		[Fact]
		public void ActionSavedWithoutTimesLeavesTheCalendarWorking()
		{
			Browser browser = LoginAs("行动员工戊", "操作员", "行动五部");
			// Empty start and end times are accepted. The calendar must still answer OK and show
			// no entry for a record without a day.
			Page saved = browser.Submit(browser.Get("Crm/ActionEdit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Title", "无时行动戊", "Melvovex_StarCRM_FromTime", "", "Melvovex_StarCRM_ToTime", ""));
			Assert.Contains("已成功添加记录", saved.Html);
			Page calendar = browser.Get("Crm/ActionCal.aspx");
			Assert.Equal(System.Net.HttpStatusCode.OK, calendar.Status);
			Assert.DoesNotContain("无时行动戊", calendar.Html);
		}

		[Fact]
		public void ActionOfAnotherDepartmentIsRefusedUnlessTheViewerIsItsDepartmentsAdministrator()
		{
			site.Sql("insert into Melvovex_StarCRM_Action (Melvovex_StarCRM_Name,Melvovex_StarCRM_Title,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_ToTime,Melvovex_StarCRM_Department) values ('行动员工丙','保密行动丙','2021-03-15','2021-03-16','行动三部')");
			string url = "Crm/ActionEdit.aspx?id=" + site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Action where Melvovex_StarCRM_Title='保密行动丙'") + "&mode=edit";

			// A viewer outside the record's department is redirected to nothing.aspx, which
			// answers OK and shows nothing of the record, whether that viewer is an operator or an
			// administrator.
			Page refused = LoginAs("外部门员工丙", "操作员", "其他部").Get(url);
			Assert.EndsWith("/include/nothing.aspx", refused.Url.AbsolutePath);
			Assert.Equal(System.Net.HttpStatusCode.OK, refused.Status);
			Assert.DoesNotContain("保密行动丙", refused.Html);
			Assert.EndsWith("/include/nothing.aspx", LoginAs("外部门经理丙", "管理员", "其他部").Get(url).Url.AbsolutePath);

			// An administrator of the record's own department may open it, though the submit
			// button comes disabled for this viewer.
			Page shown = LoginAs("行动经理丙", "管理员", "行动三部").Get(url);
			Assert.EndsWith("/Crm/ActionEdit.aspx", shown.Url.AbsolutePath);
			Assert.Contains("value=\"保密行动丙\"", shown.Element("Melvovex_StarCRM_Title"));
			Assert.Contains("disabled", shown.Element("BtSubmit"));
		}

		[Fact]
		public void EditPagesTimeButtonsOpenTimePastAndPanelButtonsToggle()
		{
			site.Sql("insert into Melvovex_StarCRM_Action (Melvovex_StarCRM_Name,Melvovex_StarCRM_Title,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_ToTime,Melvovex_StarCRM_Department) values ('行动员工丁','时间行动丁','2021-03-15','2021-03-18','行动四部')");
			Browser browser = LoginAs("行动员工丁", "管理员", "行动四部");
			Page edit = browser.Get("Crm/ActionEdit.aspx?id=" + site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Action where Melvovex_StarCRM_Title='时间行动丁'") + "&mode=edit");
			// The time image button redirects to TimePast with the end time, in single quotes, as
			// StrTime.
			Assert.EndsWith("/include/TimePast.aspx?StrTime='2021-03-18'", browser.Submit(edit, "Imagebutton3").Url.PathAndQuery);
			// Button5 hides the info panel. A second click, posted from the hidden page so its
			// state carries over, shows the panel again.
			Page hidden = browser.Submit(edit, "Button5");
			Assert.Null(hidden.Element("Melvovex_StarCRM_Info"));
			Assert.NotNull(browser.Submit(hidden, "Button5").Element("Melvovex_StarCRM_Info"));
			Assert.Null(browser.Submit(edit, "Button1").Element("Melvovex_StarCRM_Title"));

			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,StartTime,EndTime) values ('时间项目丁','2021-01-02','2021-05-06')");
			Page project = browser.Get("Crm/ProjectEdit.aspx?ID=" + site.Sql("select ProjectId from Melvovex_StarCRM_Project where Melvovex_StarCRM_Project='时间项目丁'"));
			// On the project page, the image button sends the start time instead, and the two
			// buttons hide the info and amount panels.
			Assert.EndsWith("/include/TimePast.aspx?StrTime='2021-01-02'", browser.Submit(project, "ImageButton1").Url.PathAndQuery);
			Assert.Null(browser.Submit(project, "Button2").Element("Info"));
			Assert.Null(browser.Submit(project, "Button1").Element("SumCount"));
		}

		[Fact]
		public void ServiceRecordIsAddedEditedByItsOwnerAndShownOnTheCalendar()
		{
			Browser browser = LoginAs("服务员工甲", "操作员", "服务部");
			Page add = browser.Submit(browser.Get("Crm/Service.aspx"), "ImBtAdd");
			Assert.EndsWith("/Crm/ServiceEdit.aspx?mode=add", add.Url.PathAndQuery);
			Page saved = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Title", "维修服务甲", "Melvovex_StarCRM_FromTime", "2021-04-15", "Melvovex_StarCRM_ToTime", "2021-04-15", "Melvovex_StarCRM_Money", "80"));
			Assert.Contains("已成功添加记录", saved.Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Service where Melvovex_StarCRM_Title='维修服务甲' and Melvovex_StarCRM_Name='服务员工甲'");
			Assert.NotEqual("", id);

			Page list = browser.Get("Crm/Service.aspx");
			Assert.Contains("<a href=\"ServiceEdit.aspx?id=" + id + "&amp;mode=edit\">维修服务甲</a>", list.Html);
			Page edited = browser.Submit(browser.Get("Crm/ServiceEdit.aspx?id=" + id + "&mode=edit"), "BtSubmit", Values("Melvovex_StarCRM_Way", "上门更换"));
			Assert.Contains("已成功修改记录", edited.Html);
			Assert.Equal("上门更换|80", site.Sql("select Melvovex_StarCRM_Way, Melvovex_StarCRM_Money from Melvovex_StarCRM_Service where Melvovex_StarCRM_Id=" + id));

			Page april = ShowMonth(browser, browser.Get("Crm/ServiceCal.aspx"), "4", "2021");
			// A service entry on the calendar is marked with a square before its link.
			Assert.Contains("■<a href=ServiceEdit.aspx?id=" + id + "&mode=edit >维修服务甲</a>", DayCell(april, 15));
			Assert.DoesNotContain("维修服务甲", DayCell(april, 14));
		}

		[Fact]
		public void ReadOnlyUserGetsNoSubmitForANewActionOrService()
		{
			Browser browser = LoginAs("只读员工甲", "只读用户", "行动一部");
			// A read-only user may open both add pages, but their submit buttons come disabled.
			Assert.Contains("disabled", browser.Get("Crm/ActionEdit.aspx?mode=add").Element("BtSubmit"));
			Assert.Contains("disabled", browser.Get("Crm/ServiceEdit.aspx?mode=add").Element("BtSubmit"));
		}

		[Fact]
		public void ServiceMoneyThatIsNoNumberIsRefusedByTheValidator()
		{
			Browser browser = LoginAs("服务员工乙", "操作员", "服务部");
			Page page = browser.Submit(browser.Get("Crm/ServiceEdit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Title", "费用服务乙", "Melvovex_StarCRM_Money", "80元"));
			Assert.Contains("<td>费用</td><td>不是有效的数字</td>", page.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Service where Melvovex_StarCRM_Title='费用服务乙'"));
		}

		[Fact]
		public void SearchFromALaterPageAndDeletingTheLastPageOfActionsOrServicesShowRecords()
		{
			Browser browser = LoginAs("末页员工甲", "管理员", "末页部");
			foreach (string kind in new[] { "Action", "Service" })
			{
				for (int i = 0; i < 11; i++)
				{
					// Eleven rows per kind are inserted, enough for a second page of the list.
					site.Sql("insert into Melvovex_StarCRM_" + kind + " (Melvovex_StarCRM_Name,Melvovex_StarCRM_Title) values ('末页员工甲','末页" + kind + i + "')");
				}
				Page list = browser.Get("Crm/" + kind + ".aspx");
				Page second = browser.PostBack(list, CrmClientTests.Pager(list));
				// Searching from the second page must still find the one matching row rather than
				// an empty later page.
				Assert.Single(CrmClientTests.CheckBoxes(browser.Submit(second, "Button1", Values("Melvovex_StarCRM_Title", "末页" + kind + "3"))));
				// Ticks the first box on the second page and deletes that row. The answer must
				// fall back to a page showing the ten rows left, not an empty one.
				Page deleted = browser.Submit(second, "BtnDelete", Values(CrmClientTests.CheckBoxes(second)[0], "on"));
				Assert.Equal(10, CrmClientTests.CheckBoxes(deleted).Length);
			}
		}

		[Fact]
		public void ProjectIsAddedListedByClientAndPrintedWithTheAmountAsCurrency()
		{
			Browser browser = LoginAs("项目经理甲", "管理员", "项目部");
			Page add = browser.Submit(browser.Get("Crm/Project.aspx"), "ImBtAdd");
			Assert.EndsWith("/Crm/ProjectEdit.aspx?type=new", add.Url.PathAndQuery);
			// The project page saves with BtEdit, and a written-out amount is refused by the
			// validator.
			Page wrong = browser.Submit(add, "BtEdit", Values("Melvovex_StarCRM_Project", "网站项目甲", "Melvovex_StarCRM_Client", "项目客户甲", "SumCount", "一千"));
			Assert.Contains("<td>项目估计总账</td><td>不是有效的数字</td>", wrong.Html);
			Page saved = browser.Submit(wrong, "BtEdit", Values("SumCount", "1234.5", "StartTime", "2021-06-01"));
			Assert.Contains("已成功添加", saved.Html);
			string id = site.Sql("select ProjectId from Melvovex_StarCRM_Project where Melvovex_StarCRM_Project='网站项目甲' and Melvovex_StarCRM_Client='项目客户甲'");
			Assert.NotEqual("", id);
			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,Melvovex_StarCRM_Client) values ('别家项目甲','项目客户乙')");
			// Adds one project of another client and one of the same client marked deleted with Y;
			// the client filter must leave out both.
			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,Melvovex_StarCRM_Client,DeleteFlag) values ('废弃项目甲','项目客户甲','Y')");

			string link = "<a href=\"ProjectEdit.aspx?ID=" + id + "\">网站项目甲</a>";
			Page all = browser.Get("Crm/Project.aspx");
			Assert.Contains(link, all.Html);
			Assert.Contains("别家项目甲", all.Html);
			Page filtered = browser.Get("Crm/Project.aspx?strClient=项目客户甲");
			Assert.Contains(link, filtered.Html);
			Assert.DoesNotContain("别家项目甲", filtered.Html);
			Assert.DoesNotContain("废弃项目甲", filtered.Html);

			Page edit = browser.Get("Crm/ProjectEdit.aspx?ID=" + id);
			Assert.Contains("value=\"项目客户甲\"", edit.Element("Melvovex_StarCRM_Client"));
			// Printing redirects to PrintInfo, where the amount 1234.5 must read 1,234.50 behind
			// either form of the yen sign.
			Page print = browser.Submit(edit, "Button3", Values("PrintList", "0"));
			Assert.EndsWith("/include/PrintInfo.aspx", print.Url.AbsolutePath);
			Assert.Contains("项目与机会", print.Html);
			Assert.Matches("[¥￥]1,234.50", print.Html);
			Assert.EndsWith("/Crm/Project.aspx", browser.Submit(edit, "Back").Url.AbsolutePath);

			// An operator of the same department sees the project without the edit button.
			Page readOnly = LoginAs("项目组员甲", "操作员", "项目部").Get("Crm/ProjectEdit.aspx?ID=" + id);
			Assert.Null(readOnly.Element("BtEdit"));
		}

		[Fact]
		public void ProjectPrintWithAnAmountThatIsNoNumberShowsTheValidator()
		{
			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,SumCount) values ('印项目乙',100)");
			Browser browser = LoginAs("印项经理乙", "管理员", "项目部");
			Page edit = browser.Get("Crm/ProjectEdit.aspx?ID=" + site.Sql("select ProjectId from Melvovex_StarCRM_Project where Melvovex_StarCRM_Project='印项目乙'"));
			// An invalid amount sent with the print button brings back the validator summary
			// instead of the print page.
			Assert.Contains("<td>项目估计总账</td><td>不是有效的数字</td>", browser.Submit(edit, "Button3", Values("SumCount", "一千", "PrintList", "0")).Html);
		}

		[Fact]
		public void MultiLineTextIsKeptByteForByteWhenSavedUnchanged()
		{
			Browser browser = LoginAs("多行员工甲", "管理员", "多行部");
			// Leading spaces, CRLF and a tab are what a text area or a save could trim or rewrite.
			// Saving twice unchanged catches a change that grows on each round.
			string note = "  老客户\r\n\t第二行";
			site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name,Melvovex_StarCRM_Info) values ('多行客户甲','" + note + "')");
			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,Melvovex_StarCRM_Client,Info) values ('多行项目甲','多行客户甲','" + note + "')");
			string client = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Client where Melvovex_StarCRM_Name='多行客户甲'");
			string project = site.Sql("select ProjectId from Melvovex_StarCRM_Project where Melvovex_StarCRM_Project='多行项目甲'");
			for (int i = 0; i < 2; i++)
			{
				Assert.Contains("已成功修改记录", browser.Submit(browser.Get("Crm/ClientEdit.aspx?id=" + client), "BtSubmit").Html);
				Assert.Contains("已成功修改", browser.Submit(browser.Get("Crm/ProjectEdit.aspx?ID=" + project), "BtEdit").Html);
			}
			// SQLite compares the stored text with the original and gives 1 only when they are
			// equal.
			Assert.Equal("1", site.Sql("select Melvovex_StarCRM_Info='" + note + "' from Melvovex_StarCRM_Client where Melvovex_StarCRM_Id=" + client));
			Assert.Equal("1", site.Sql("select Info='" + note + "' from Melvovex_StarCRM_Project where ProjectId=" + project));
		}

		[Fact]
		public void ProjectOpenedByNameIsUpdatedNotAddedAgain()
		{
			site.Sql("insert into Melvovex_StarCRM_Project (Melvovex_StarCRM_Project,SumCount) values ('按名项目甲',100)");
			Browser browser = LoginAs("按名经理甲", "管理员", "项目部");
			// When the page is opened by name rather than id, the submit must update the row
			// found. If a second row were added, group_concat would list two values instead of the
			// single 200.
			Page edit = browser.Get("Crm/ProjectEdit.aspx?StrName=" + System.Uri.EscapeDataString("按名项目甲"));
			browser.Submit(edit, "BtEdit", Values("SumCount", "200"));
			Assert.Equal("200", site.Sql("select group_concat(SumCount) from Melvovex_StarCRM_Project where Melvovex_StarCRM_Project='按名项目甲'"));
		}
	}
}
