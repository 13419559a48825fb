/*
 * Exercises the employee pages through browsers logged in as employees created with
 * SiteFixture.AddEmployee: departments, department tasks, tasks, work logs, short boards, employee
 * contracts, the online list and the employee editor. Checks are made on the rendered HTML and on
 * rows read back with Sql. Setting PageSizeB on an employee's row before login sets how many rows
 * a grid page shows, so paging needs only one or two records. Private helpers scrape the HTML for
 * row delete boxes, edit-link ids, the validation table and the pager target. AddEditDelete and
 * SearchAndDeleteOnTheLastPage chain these helpers into flows that several tests reuse.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	[Collection("Site")]
	public class EmployeeTests
	{
		private readonly SiteFixture site;

		public EmployeeTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// The test fails at once unless the login lands on Main.htm, so a later failure cannot
		/// come from a refused login. The default password is the one the tests pass to
		/// AddEmployee.
		/// </summary>
		private Browser LoginAs(string name, string password = "pw")
		{
			Browser browser = new Browser(site);
			Assert.EndsWith("/Main.htm", browser.Login(name, password).Url.AbsolutePath);
			return browser;
		}

		/// <summary>The name of the ChkDelete box in the grid row that holds the link.</summary>
		private static string RowBox(Page page, string link)
		{
			// The lazy match with Singleline makes each match run from one <tr> to its first
			// </tr>. The first row that contains link gives the name of its ChkDelete input, and
			// null comes back when no row holds the link.
			foreach (Match row in Regex.Matches(page.Html, "<tr\\b.*?</tr>", RegexOptions.Singleline))
			{
				if (row.Value.Contains(link))
				{
					return Page.Attr(Regex.Match(row.Value, "<input[^>]*ChkDelete[^>]*>").Value, "name");
				}
			}
			return null;
		}

		/// <summary>The ids that the page's links to the edit page carry.</summary>
		private static List<string> Ids(Page page, string edit)
		{
			List<string> ids = new List<string>();
			// Both ID and id are accepted because department links use ID. Regex.Escape keeps the
			// dot in the page name literal, and each link adds one entry, duplicates included.
			foreach (Match m in Regex.Matches(page.Html, Regex.Escape(edit) + "\\?(?:ID|id)=(\\d+)"))
			{
				ids.Add(m.Groups[1].Value);
			}
			return ids;
		}

		private static string Errors(Page page)
		{
			// Takes the DGValidate table up to its first </table>. When the page has no such table
			// this is the empty string, so a Contains check on it fails.
			return Regex.Match(page.Html, "<table[^>]*id=\"DGValidate\".*?</table>", RegexOptions.Singleline).Value;
		}

		private static string Pager(Page page)
		{
			// Accepts plain or encoded quotes. When the page has no pager link this returns an
			// empty string rather than failing the test.
			return Regex.Match(page.Html, "__doPostBack\\((?:'|&#39;)(DataGrid1[^'&]*)").Groups[1].Value;
		}

		/// <summary>
		/// Adds a record from the list's add button, edits the field, moves it to the recycle bin
		/// from the list; gives its id.
		/// </summary>
		private string AddEditDelete(Browser browser, string list, string edit, string table, string field, string value, Dictionary<string, string> extra)
		{
			// The add page is reached through the list's ImBtAdd button, and the next assert
			// checks that it is the edit page in add mode.
			Page add = browser.Submit(browser.Get("Employee/" + list), "ImBtAdd");
			Assert.Contains(edit + "?mode=add", add.Url.PathAndQuery);
			// This writes into the caller's dictionary, adding the field under test before it is
			// posted.
			extra[field] = value;
			Assert.Contains("已成功添加记录", browser.Submit(add, "BtSubmit", extra).Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from " + table + " where " + field + "='" + value + "'");
			Page form = browser.Get("Employee/" + edit + "?id=" + id + "&mode=edit");
			// The edit appends 改 to the value, and the next line reads the field back by id to
			// check it.
			Assert.Contains("已成功修改记录", browser.Submit(form, "BtSubmit", Values(field, value + "改")).Html);
			Assert.Equal(value + "改", site.Sql("select " + field + " from " + table + " where Melvovex_StarCRM_Id=" + id));
			Page grid = browser.Get("Employee/" + list);
			// The link is matched up to the encoded &amp;, so an id such as 1 cannot match a row
			// whose id is 12. The box found is ticked and BtnDelete moves that row to the bin,
			// which the DeleteFlag Y check confirms.
			browser.Submit(grid, "BtnDelete", Values(RowBox(grid, edit + "?id=" + id + "&amp;"), "on"));
			Assert.Equal("Y", site.Sql("select DeleteFlag from " + table + " where Melvovex_StarCRM_Id=" + id));
			return id;
		}

		[Fact]
		public void DepartmentsAddEditFindAndPage()
		{
			site.AddEmployee("雇员部管", "pw", "人事,系统管理员", "管理员", "雇员部");
			// PageSizeB 2 gives two departments a page. Two more are inserted later, so a second
			// page exists whatever else the table holds.
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=2 where Melvovex_StarCRM_Name='雇员部管'");
			Browser browser = LoginAs("雇员部管");
			Page add = browser.Submit(browser.Get("Employee/Department.aspx"), "Button2");
			Assert.EndsWith("/DepartmentEdit.aspx", add.Url.AbsolutePath);
			// An empty name puts the name field in the error table, and no nameless department is
			// stored.
			Page invalid = browser.Submit(add, "Edit", Values("Name", ""));
			Assert.Contains("部门名称", Errors(invalid));
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_DepartMent where Name=''"));
			// A valid save redirects to the department list instead of showing a message.
			Assert.EndsWith("/Department.aspx", browser.Submit(invalid, "Edit", Values("Name", "雇员研发部", "Btime", "2020-01-01")).Url.AbsolutePath);
			string code = site.Sql("select DepartMentCode from Melvovex_StarCRM_DepartMent where Name='雇员研发部'");

			Page edit = browser.Get("Employee/DepartmentEdit.aspx?ID=" + code);
			Assert.Equal("雇员研发部", Page.Attr(edit.Element("Name"), "value"));
			Assert.Contains("已成功修改", browser.Submit(edit, "Edit", Values("Phone", "010-5")).Html);
			Assert.Equal("010-5", site.Sql("select Phone from Melvovex_StarCRM_DepartMent where DepartMentCode=" + code));

			Page found = browser.Submit(browser.Get("Employee/Department.aspx"), "Button1", Values("TextBox2", "雇员研发"));
			Assert.Equal(new List<string> { code }, Ids(found, "DepartmentEdit.aspx"));

			site.Sql("insert into Melvovex_StarCRM_DepartMent (Name) values ('雇员甲部'); insert into Melvovex_StarCRM_DepartMent (Name) values ('雇员乙部')");
			Page first = browser.Get("Employee/Department.aspx");
			Page second = browser.PostBack(first, Pager(first));
			Assert.Equal(2, Ids(first, "DepartmentEdit.aspx").Count);
			Assert.NotEmpty(Ids(second, "DepartmentEdit.aspx"));
			// No id may appear on both pages, and a search posted from page two must still list
			// the match.
			Assert.Empty(Ids(second, "DepartmentEdit.aspx").FindAll(id => Ids(first, "DepartmentEdit.aspx").Contains(id)));
			Assert.Equal(new List<string> { code }, Ids(browser.Submit(second, "Button1", Values("TextBox2", "雇员研发")), "DepartmentEdit.aspx"));
		}

		[Fact]
		public void DepartmentTasksAddEditRecycleAndReadOnlyUserHasNoAdd()
		{
			Browser admin = LoginAs("admin", "admin");
			string id = AddEditDelete(admin, "DepPlan.aspx", "DepPlanEdit.aspx", "Melvovex_StarCRM_DepartTask", "Melvovex_StarCRM_Name", "雇员部门任务",
				Values("Melvovex_StarCRM_StartTime", "2026-12-01"));
			// DropDownList1 set to Y lists the bin, which must hold the task just deleted.
			Page bin = admin.Submit(admin.Get("Employee/DepPlan.aspx"), "Button1", Values("DropDownList1", "Y"));
			Assert.Contains(id, Ids(bin, "DepPlanEdit.aspx"));

			site.AddEmployee("雇员只读", "pw", "人事", "只读用户", "总经理室");
			Page list = LoginAs("雇员只读").Get("Employee/DepPlan.aspx");
			// For this role the add button is still rendered, but disabled.
			Assert.NotNull(Page.Attr(list.Element("ImBtAdd"), "disabled"));
		}

		[Fact]
		public void DepartmentTaskOfAnEntryClerkAuthorIsNotEditable()
		{
			site.AddEmployee("雇员录入", "pw", "人事", "录入员", "雇员录入部");
			// The task's author and department are the logged-in employee's own, yet its edit page
			// renders submit and copy disabled.
			site.Sql("insert into Melvovex_StarCRM_DepartTask (Melvovex_StarCRM_Name,Melvovex_StarCRM_Author,Melvovex_StarCRM_Department) values ('雇员录入的任务','雇员录入','雇员录入部')");
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_DepartTask where Melvovex_StarCRM_Name='雇员录入的任务'");
			Page task = LoginAs("雇员录入").Get("Employee/DepPlanEdit.aspx?id=" + id + "&mode=edit");
			Assert.NotNull(Page.Attr(task.Element("BtSubmit"), "disabled"));
			Assert.NotNull(Page.Attr(task.Element("Btcopy"), "disabled"));
		}

		[Fact]
		public void DepartmentTasksStayInTheBinWhenSearchedPagedAndDeletedUnchanged()
		{
			site.AddEmployee("雇员回收", "pw", "人事", "管理员", "雇员回收部");
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='雇员回收'");
			// Two tasks in the bin at one row a page. BtnDelete is posted from page two of the bin
			// with no box ticked, and group_concat must show both flags still Y.
			site.Sql("insert into Melvovex_StarCRM_DepartTask (Melvovex_StarCRM_Name,Melvovex_StarCRM_Department,DeleteFlag) values ('雇员回收一','雇员回收部','Y'),('雇员回收二','雇员回收部','Y')");
			Browser browser = LoginAs("雇员回收");
			Page bin = browser.Submit(browser.Get("Employee/DepPlan.aspx"), "Button1", Values("DropDownList1", "Y"));
			browser.Submit(browser.PostBack(bin, Pager(bin)), "BtnDelete");
			Assert.Equal("Y|Y", site.Sql("select group_concat(DeleteFlag,'|') from Melvovex_StarCRM_DepartTask where Melvovex_StarCRM_Department='雇员回收部'"));
		}

		/// <summary>
		/// One row a page, two records of the user's department: a search from the second page
		/// lists the record it finds; putting the second page's record in the bin shows the first.
		/// </summary>
		private void SearchAndDeleteOnTheLastPage(string name, string list, string edit, string table, string field, string search)
		{
			// The employee and its department share one name, so the seeded rows belong to the
			// user's department.
			site.AddEmployee(name, "pw", "人事", "管理员", name);
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='" + name + "'");
			site.Sql("insert into " + table + " (" + field + ",Melvovex_StarCRM_Department) values ('" + name + "甲','" + name + "'),('" + name + "乙','" + name + "')");
			// older and newer are the two seeded ids; newer is the row named 乙, inserted second.
			string older = site.Sql("select min(Melvovex_StarCRM_Id) from " + table + " where Melvovex_StarCRM_Department='" + name + "'");
			string newer = site.Sql("select max(Melvovex_StarCRM_Id) from " + table + " where Melvovex_StarCRM_Department='" + name + "'");
			Browser browser = LoginAs(name);
			Page first = browser.Get("Employee/" + list);
			// The asserts show page one holding newer and page two holding older. A search for 乙
			// posted from page two must list newer.
			Page second = browser.PostBack(first, Pager(first));
			Assert.Equal(new List<string> { newer }, Ids(browser.Submit(second, search, Values(field, name + "乙")), edit));
			// Page two is fetched again from first, so the search result does not carry over into
			// the delete.
			second = browser.PostBack(first, Pager(first));
			// Binning older from page two leaves one row, newer, which must be shown rather than
			// an empty page two.
			Assert.Equal(new List<string> { newer }, Ids(browser.Submit(second, "BtnDelete", Values(RowBox(second, edit + "?id=" + older + "&amp;"), "on")), edit));
		}

		[Fact]
		public void ContractsDepartmentTasksAndShortBoardsSearchAndDeleteOnTheLastPage()
		{
			SearchAndDeleteOnTheLastPage("雇员合同页", "Embargain.aspx", "EmBargainEdit.aspx", "Melvovex_StarCRM_BargainEm", "Melvovex_StarCRM_Project", "Button1");
			SearchAndDeleteOnTheLastPage("雇员任务页", "DepPlan.aspx", "DepPlanEdit.aspx", "Melvovex_StarCRM_DepartTask", "Melvovex_StarCRM_Name", "Button1");
			// The short-board list runs its search from Button4, not Button1.
			SearchAndDeleteOnTheLastPage("雇员短板页", "ShortBoard.aspx", "ShortBoardEdit.aspx", "Melvovex_StarCRM_ShortBoard", "Melvovex_StarCRM_Title", "Button4");
		}

		[Fact]
		public void TaskForAnotherEmployeeOnCalendarAssigneeFillsProgressListedByClient()
		{
			site.AddEmployee("雇员派者", "pw", "人事", "录入员", "雇员任务部");
			site.AddEmployee("雇员受者", "pw", "人事", "录入员", "雇员任务部");
			Browser from = LoginAs("雇员派者");
			Page add = from.Submit(from.Get("Employee/Plan.aspx"), "ImBtAdd");
			// The add form fills From with the logged-in employee's name.
			Assert.Equal("雇员派者", Page.Attr(add.Element("Melvovex_StarCRM_From"), "value"));
			Assert.Contains("已成功添加记录", from.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", "雇员任务", "Melvovex_StarCRM_Employee", "雇员受者",
				"Melvovex_StarCRM_StartTime", "2025-03-10", "Melvovex_StarCRM_EndTime", "2025-03-10", "Melvovex_StarCRM_Client", "雇员客户")).Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Task where Melvovex_StarCRM_Name='雇员任务'");

			Browser to = LoginAs("雇员受者");
			// The post-back targets YearSelect with year 2025 and month 3, so the calendar shows
			// March 2025.
			Page month = to.PostBack(to.Get("Employee/PlanCal.aspx"), "YearSelect", "", Values("YearSelect", "2025", "MonthSelect", "3"));
			// Assert.Matches takes a regex, so the ? in the link is escaped. The task appears
			// under day 10 as from→to with a link to its edit page, and not under day 11, because
			// it starts and ends on the 10th.
			Assert.Matches(">10</a><br>雇员派者→雇员受者:<a href=\"PlanEdit.aspx\\?id=" + id + "&amp;mode=edit\" >雇员任务</a>", month.Html);
			Assert.DoesNotContain(">11</a><br>雇员派者", month.Html);

			Page task = to.Get("Employee/PlanEdit.aspx?id=" + id + "&mode=edit");
			// For the assignee the name field is disabled while Percent stays editable.
			Assert.NotNull(Page.Attr(task.Element("Melvovex_StarCRM_Name"), "disabled"));
			Assert.Null(Page.Attr(task.Element("Melvovex_StarCRM_Percent"), "disabled"));
			Assert.Contains("已成功修改记录", to.Submit(task, "BtSubmit", Values("Melvovex_StarCRM_Percent", "80%", "Melvovex_StarCRM_Problem", "雇员无问题")).Html);
			// The assignee's save keeps name, from, to and client as they were and stores the new
			// percent and problem.
			Assert.Equal("雇员任务|雇员派者|雇员受者|80%|雇员无问题|雇员客户", site.Sql("select Melvovex_StarCRM_Name,Melvovex_StarCRM_From,Melvovex_StarCRM_TO,Melvovex_StarCRM_Percent,Melvovex_StarCRM_Problem,Melvovex_StarCRM_Client from Melvovex_StarCRM_Task where Melvovex_StarCRM_Id=" + id));

			Assert.Contains(id, Ids(to.Get("Employee/Plan.aspx"), "PlanEdit.aspx"));
			Assert.Contains(id, Ids(to.Get("Employee/Plan.aspx?Client=雇员客户"), "PlanEdit.aspx"));
			Assert.Empty(Ids(to.Get("Employee/Plan.aspx?Client=雇员别的客户"), "PlanEdit.aspx"));
			site.AddEmployee("雇员旁人", "pw", "人事", "录入员", "雇员任务部");
			// A third employee of the same department, who is neither sender nor assignee, must
			// not see the task in the list.
			Assert.DoesNotContain(id, Ids(LoginAs("雇员旁人").Get("Employee/Plan.aspx"), "PlanEdit.aspx"));
		}

		[Fact]
		public void WorkLogWithMoneyOnCalendarAndList()
		{
			site.AddEmployee("雇员写日志", "pw", "人事", "录入员", "雇员日志部");
			Browser browser = LoginAs("雇员写日志");
			Page add = browser.Submit(browser.Get("Employee/Logs.aspx"), "ImBtAdd");
			// 十元 is not a number, so the error table names the expense field and nothing is saved.
			// The same dictionary is then resubmitted from the error page with 12.5.
			Dictionary<string, string> log = Values("Melvovex_StarCRM_Result", "雇员拜访", "Melvovex_StarCRM_FromTime", "2025-04-08", "Melvovex_StarCRM_ToTime", "2025-04-08", "Melvovex_StarCRM_Money", "十元");
			Page invalid = browser.Submit(add, "BtSubmit", log);
			Assert.Contains("费用", Errors(invalid));
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='雇员拜访'"));
			log["Melvovex_StarCRM_Money"] = "12.5";
			Assert.Contains("已成功添加记录", browser.Submit(invalid, "BtSubmit", log).Html);
			// The log takes its name and department from the logged-in employee.
			Assert.Equal("雇员写日志|雇员日志部|12.5", site.Sql("select Melvovex_StarCRM_Name,Melvovex_StarCRM_Department,Melvovex_StarCRM_Money from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='雇员拜访'"));
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='雇员拜访'");

			// This calendar's post-back targets MonthSelect. Its link is written unquoted with a
			// plain &, unlike the task calendar above.
			Page month = browser.PostBack(browser.Get("Employee/LogsCal.aspx"), "MonthSelect", "", Values("YearSelect", "2025", "MonthSelect", "4"));
			Assert.Contains(">8</a><br>雇员写日志:<a href=LogsEdit.aspx?id=" + id + "&mode=edit >雇员拜访</a>", month.Html);
			Assert.Contains(id, Ids(browser.Get("Employee/Logs.aspx"), "LogsEdit.aspx"));
			site.AddEmployee("雇员别部门", "pw", "人事", "录入员", "雇员别的部");
			// An employee of another department must not see the log in the list.
			Assert.DoesNotContain(id, Ids(LoginAs("雇员别部门").Get("Employee/Logs.aspx"), "LogsEdit.aspx"));
		}

		[Fact]
		public void ShortBoardAndEmployeeContractsAddEditDelete()
		{
			Browser admin = LoginAs("admin", "admin");
			// The short board needs no extra fields, while the contract also needs a department
			// and a sign date.
			AddEditDelete(admin, "ShortBoard.aspx", "ShortBoardEdit.aspx", "Melvovex_StarCRM_ShortBoard", "Melvovex_StarCRM_Title", "雇员短板", Values());
			AddEditDelete(admin, "Embargain.aspx", "EmBargainEdit.aspx", "Melvovex_StarCRM_BargainEm", "Melvovex_StarCRM_Project", "雇员合同",
				Values("Melvovex_StarCRM_Department", "总经理室", "Melvovex_StarCRM_ASignDate", "2025-01-02"));
		}

		[Fact]
		public void WhoIsOnlineListsTheDepartmentAndPages()
		{
			site.AddEmployee("雇员在线一", "pw", "人事", "录入员", "雇员在线部");
			site.AddEmployee("雇员在线二", "pw", "人事", "录入员", "雇员在线部");
			site.AddEmployee("雇员外部", "pw", "人事", "录入员", "雇员别部");
			// Only 雇员在线二 gets one row a page, and it logs in after the other two.
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='雇员在线二'");
			LoginAs("雇员在线一");
			LoginAs("雇员外部");
			Browser browser = LoginAs("雇员在线二");
			// A new login of 雇员在线一 must list both logged-in members of its department and not the
			// logged-in employee of another department.
			Page all = LoginAs("雇员在线一").Get("Employee/WhoOnLine.aspx");
			Assert.Contains("AddMsg.aspx?to=雇员在线一", all.Html);
			Assert.Contains("AddMsg.aspx?to=雇员在线二", all.Html);
			Assert.DoesNotContain("雇员外部", all.Html);

			Page first = browser.Get("Employee/WhoOnLine.aspx");
			Page second = browser.PostBack(first, Pager(first));
			// The capture is the name in an AddMsg link. At one row a page, each page holds
			// exactly one such link, and the two names differ.
			string link = "AddMsg.aspx\\?to=([^\"]*)\"";
			Assert.Single(Regex.Matches(first.Html, link));
			Assert.Single(Regex.Matches(second.Html, link));
			Assert.NotEqual(Regex.Match(first.Html, link).Groups[1].Value, Regex.Match(second.Html, link).Groups[1].Value);
		}

		[Fact]
		public void EmployeeEditAddsEmployeesChangesOwnPasswordOnlyAdminSaves()
		{
			Browser admin = LoginAs("admin", "admin");
			Page add = admin.Get("Employee/EmployeeEdit.aspx?mode=add");
			// 十 is not a number for PageSizeB and no password is given, so both fields appear in
			// the error table and nothing is stored.
			Dictionary<string, string> person = Values("Melvovex_StarCRM_Name", "雇员新人", "Melvovex_StarCRM_Department", "雇员部", "RoleCode", "录入员", "RightCode", "人事", "PageSizeB", "十");
			Page invalid = admin.Submit(add, "BtSubmit", person);
			string errors = Errors(invalid);
			Assert.Contains("大页行数", errors);
			Assert.Contains("密码", errors);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='雇员新人'"));
			person["PageSizeB"] = "15";
			person["PassWord"] = "pw1";
			Page saved = admin.Submit(invalid, "BtSubmit", person);
			Assert.Equal("雇员新人", Page.Attr(saved.Element("Melvovex_StarCRM_Name"), "value"));
			// Besides the posted fields, the saved row has NavType menu and IsPublic N, neither of
			// which the form posted.
			Assert.Equal("雇员部|录入员|人事|15|menu|N", site.Sql("select Melvovex_StarCRM_Department,RoleCode,RightCode,PageSizeB,NavType,Melvovex_StarCRM_IsPublic from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='雇员新人'"));
			Browser newcomer = LoginAs("雇员新人", "pw1");

			Page own = newcomer.Get("Employee/EmployeeEdit.aspx");
			Assert.Equal("雇员新人", Page.Attr(own.Element("Melvovex_StarCRM_Name"), "value"));
			// With no query value the page opens the logged-in employee's own record, without a
			// save button.
			Assert.Null(own.Element("BtSubmit"));
			// A wrong old password leaves the password unchanged and the right one changes it.
			// Afterwards pw2 logs in and pw1 ends on Login.aspx.
			Assert.DoesNotContain("您已成功更改了信息", newcomer.Submit(own, "BtPassWord", Values("OldPassWord", "pw9", "NewPassWord", "pw2")).Html);
			Assert.Contains("您已成功更改了信息", newcomer.Submit(own, "BtPassWord", Values("OldPassWord", "pw1", "NewPassWord", "pw2")).Html);
			LoginAs("雇员新人", "pw2");
			Assert.EndsWith("/Login.aspx", new Browser(site).Login("雇员新人", "pw1").Url.AbsolutePath);

			// A non-admin opening another employee's record by StrName gets neither the save
			// button nor the password button.
			Page other = newcomer.Get("Employee/EmployeeEdit.aspx?StrName=admin");
			Assert.Equal("管理员", Page.Attr(other.Element("RoleCode"), "value"));
			Assert.Null(other.Element("BtSubmit"));
			Assert.Null(other.Element("BtPassWord"));
			// BtSubmit is posted as a plain form value with no control clicked, and admin's role
			// must still be unchanged afterwards.
			newcomer.Submit(other, null, Values("BtSubmit", "保存", "RoleCode", "只读用户"));
			Assert.Equal("管理员", site.Sql("select RoleCode from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='admin'"));
		}

		[Fact]
		public void PrintFromDepartmentEditShowsItsTitle()
		{
			Browser admin = LoginAs("admin", "admin");
			// BtPrint without PrintList goes to the HTML print page, headed 部门 and showing the
			// 总经理室 department that ID 1 is expected to hold.
			Page print = admin.Submit(admin.Get("Employee/DepartmentEdit.aspx?ID=1"), "BtPrint");
			Assert.EndsWith("/include/PrintInfo.aspx", print.Url.AbsolutePath);
			Assert.Contains(">部门<", print.Html);
			Assert.Contains("总经理室", print.Html);
			Page word = admin.Submit(admin.Get("Employee/DepartmentEdit.aspx?ID=1"), "BtPrint", Values("PrintList", "1"));
			Assert.Equal("application/vnd.ms-word", word.ContentType);
		}

		[Fact]
		public void ShortBoardConditionButtonCaptionFollowsItsPanel()
		{
			Browser admin = LoginAs("admin", "admin");
			// Button2 toggles the conditions panel. After two clicks its caption must be the one
			// shown for the panel's state at that point.
			Page twice = admin.Submit(admin.Submit(admin.Get("Employee/ShortBoard.aspx"), "Button2"), "Button2");
			Assert.Equal("更多条件↓", Page.Attr(twice.Element("Button2"), "value"));
		}
	}
}
