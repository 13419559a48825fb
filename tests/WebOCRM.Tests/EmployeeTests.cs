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

		private Browser LoginAs(string name, string password = "pw")
		{
			Browser browser = new Browser(site);
			Assert.EndsWith("/Main.htm", browser.Login(name, password).Url.AbsolutePath);
			return browser;
		}

		/// <summary>The name of the ChkDelete box in the grid row that holds the link.</summary>
		private static string RowBox(Page page, string link)
		{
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
			foreach (Match m in Regex.Matches(page.Html, Regex.Escape(edit) + "\\?(?:ID|id)=(\\d+)"))
			{
				ids.Add(m.Groups[1].Value);
			}
			return ids;
		}

		private static string Errors(Page page)
		{
			return Regex.Match(page.Html, "<table[^>]*id=\"DGValidate\".*?</table>", RegexOptions.Singleline).Value;
		}

		private static string Pager(Page page)
		{
			return Regex.Match(page.Html, "__doPostBack\\((?:'|&#39;)(DataGrid1[^'&]*)").Groups[1].Value;
		}

		/// <summary>
		/// Adds a record from the list's add button, edits the field, moves it to the recycle bin
		/// from the list; gives its id.
		/// </summary>
		private string AddEditDelete(Browser browser, string list, string edit, string table, string field, string value, Dictionary<string, string> extra)
		{
			Page add = browser.Submit(browser.Get("Employee/" + list), "ImBtAdd");
			Assert.Contains(edit + "?mode=add", add.Url.PathAndQuery);
			extra[field] = value;
			Assert.Contains("已成功添加记录", browser.Submit(add, "BtSubmit", extra).Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from " + table + " where " + field + "='" + value + "'");
			Page form = browser.Get("Employee/" + edit + "?id=" + id + "&mode=edit");
			Assert.Contains("已成功修改记录", browser.Submit(form, "BtSubmit", Values(field, value + "改")).Html);
			Assert.Equal(value + "改", site.Sql("select " + field + " from " + table + " where Melvovex_StarCRM_Id=" + id));
			Page grid = browser.Get("Employee/" + list);
			browser.Submit(grid, "BtnDelete", Values(RowBox(grid, edit + "?id=" + id + "&amp;"), "on"));
			Assert.Equal("Y", site.Sql("select DeleteFlag from " + table + " where Melvovex_StarCRM_Id=" + id));
			return id;
		}

		[Fact]
		public void DepartmentsAddEditFindAndPage()
		{
			site.AddEmployee("E5部管", "pw", "人事,系统管理员", "管理员", "E5部");
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=2 where Melvovex_StarCRM_Name='E5部管'");
			Browser browser = LoginAs("E5部管");
			Page add = browser.Submit(browser.Get("Employee/Department.aspx"), "Button2");
			Assert.EndsWith("/DepartmentEdit.aspx", add.Url.AbsolutePath);
			Page invalid = browser.Submit(add, "Edit", Values("Name", ""));
			Assert.Contains("部门名称", Errors(invalid));
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_DepartMent where Name=''"));
			Assert.EndsWith("/Department.aspx", browser.Submit(invalid, "Edit", Values("Name", "E5研发部", "Btime", "2020-01-01")).Url.AbsolutePath);
			string code = site.Sql("select DepartMentCode from Melvovex_StarCRM_DepartMent where Name='E5研发部'");

			Page edit = browser.Get("Employee/DepartmentEdit.aspx?ID=" + code);
			Assert.Equal("E5研发部", Page.Attr(edit.Element("Name"), "value"));
			Assert.Contains("已成功修改", browser.Submit(edit, "Edit", Values("Phone", "010-5")).Html);
			Assert.Equal("010-5", site.Sql("select Phone from Melvovex_StarCRM_DepartMent where DepartMentCode=" + code));

			Page found = browser.Submit(browser.Get("Employee/Department.aspx"), "Button1", Values("TextBox2", "E5研发"));
			Assert.Equal(new List<string> { code }, Ids(found, "DepartmentEdit.aspx"));

			site.Sql("insert into Melvovex_StarCRM_DepartMent (Name) values ('E5甲部'); insert into Melvovex_StarCRM_DepartMent (Name) values ('E5乙部')");
			Page first = browser.Get("Employee/Department.aspx");
			Page second = browser.PostBack(first, Pager(first));
			Assert.Equal(2, Ids(first, "DepartmentEdit.aspx").Count);
			Assert.NotEmpty(Ids(second, "DepartmentEdit.aspx"));
			Assert.Empty(Ids(second, "DepartmentEdit.aspx").FindAll(id => Ids(first, "DepartmentEdit.aspx").Contains(id)));
			Assert.Equal(new List<string> { code }, Ids(browser.Submit(second, "Button1", Values("TextBox2", "E5研发")), "DepartmentEdit.aspx"));
		}

		[Fact]
		public void DepartmentTasksAddEditRecycleAndReadOnlyUserHasNoAdd()
		{
			Browser admin = LoginAs("admin", "admin");
			string id = AddEditDelete(admin, "DepPlan.aspx", "DepPlanEdit.aspx", "Melvovex_StarCRM_DepartTask", "Melvovex_StarCRM_Name", "E5部门任务",
				Values("Melvovex_StarCRM_StartTime", "2026-12-01"));
			Page bin = admin.Submit(admin.Get("Employee/DepPlan.aspx"), "Button1", Values("DropDownList1", "Y"));
			Assert.Contains(id, Ids(bin, "DepPlanEdit.aspx"));

			site.AddEmployee("E5只读", "pw", "人事", "只读用户", "总经理室");
			Page list = LoginAs("E5只读").Get("Employee/DepPlan.aspx");
			Assert.NotNull(Page.Attr(list.Element("ImBtAdd"), "disabled"));
		}

		[Fact]
		public void DepartmentTaskOfAnEntryClerkAuthorIsNotEditable()
		{
			site.AddEmployee("E5录入", "pw", "人事", "录入员", "E5录入部");
			site.Sql("insert into Melvovex_StarCRM_DepartTask (Melvovex_StarCRM_Name,Melvovex_StarCRM_Author,Melvovex_StarCRM_Department) values ('E5录入的任务','E5录入','E5录入部')");
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_DepartTask where Melvovex_StarCRM_Name='E5录入的任务'");
			Page task = LoginAs("E5录入").Get("Employee/DepPlanEdit.aspx?id=" + id + "&mode=edit");
			Assert.NotNull(Page.Attr(task.Element("BtSubmit"), "disabled"));
			Assert.NotNull(Page.Attr(task.Element("Btcopy"), "disabled"));
		}

		[Fact]
		public void DepartmentTasksStayInTheBinWhenSearchedPagedAndDeletedUnchanged()
		{
			site.AddEmployee("E5回收", "pw", "人事", "管理员", "E5回收部");
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='E5回收'");
			site.Sql("insert into Melvovex_StarCRM_DepartTask (Melvovex_StarCRM_Name,Melvovex_StarCRM_Department,DeleteFlag) values ('E5回收一','E5回收部','Y'),('E5回收二','E5回收部','Y')");
			Browser browser = LoginAs("E5回收");
			Page bin = browser.Submit(browser.Get("Employee/DepPlan.aspx"), "Button1", Values("DropDownList1", "Y"));
			browser.Submit(browser.PostBack(bin, Pager(bin)), "BtnDelete");
			Assert.Equal("Y|Y", site.Sql("select group_concat(DeleteFlag,'|') from Melvovex_StarCRM_DepartTask where Melvovex_StarCRM_Department='E5回收部'"));
		}

		/// <summary>
		/// One row a page, two records of the user's department: a search from the second page
		/// lists the record it finds; putting the second page's record in the bin shows the first.
		/// </summary>
		private void SearchAndDeleteOnTheLastPage(string name, string list, string edit, string table, string field, string search)
		{
			site.AddEmployee(name, "pw", "人事", "管理员", name);
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='" + name + "'");
			site.Sql("insert into " + table + " (" + field + ",Melvovex_StarCRM_Department) values ('" + name + "甲','" + name + "'),('" + name + "乙','" + name + "')");
			string older = site.Sql("select min(Melvovex_StarCRM_Id) from " + table + " where Melvovex_StarCRM_Department='" + name + "'");
			string newer = site.Sql("select max(Melvovex_StarCRM_Id) from " + table + " where Melvovex_StarCRM_Department='" + name + "'");
			Browser browser = LoginAs(name);
			Page first = browser.Get("Employee/" + list);
			Page second = browser.PostBack(first, Pager(first));
			Assert.Equal(new List<string> { newer }, Ids(browser.Submit(second, search, Values(field, name + "乙")), edit));
			second = browser.PostBack(first, Pager(first));
			Assert.Equal(new List<string> { newer }, Ids(browser.Submit(second, "BtnDelete", Values(RowBox(second, edit + "?id=" + older + "&amp;"), "on")), edit));
		}

		[Fact]
		public void ContractsDepartmentTasksAndShortBoardsSearchAndDeleteOnTheLastPage()
		{
			SearchAndDeleteOnTheLastPage("E5合同页", "Embargain.aspx", "EmBargainEdit.aspx", "Melvovex_StarCRM_BargainEm", "Melvovex_StarCRM_Project", "Button1");
			SearchAndDeleteOnTheLastPage("E5任务页", "DepPlan.aspx", "DepPlanEdit.aspx", "Melvovex_StarCRM_DepartTask", "Melvovex_StarCRM_Name", "Button1");
			SearchAndDeleteOnTheLastPage("E5短板页", "ShortBoard.aspx", "ShortBoardEdit.aspx", "Melvovex_StarCRM_ShortBoard", "Melvovex_StarCRM_Title", "Button4");
		}

		[Fact]
		public void TaskForAnotherEmployeeOnCalendarAssigneeFillsProgressListedByClient()
		{
			site.AddEmployee("E5派者", "pw", "人事", "录入员", "E5任务部");
			site.AddEmployee("E5受者", "pw", "人事", "录入员", "E5任务部");
			Browser from = LoginAs("E5派者");
			Page add = from.Submit(from.Get("Employee/Plan.aspx"), "ImBtAdd");
			Assert.Equal("E5派者", Page.Attr(add.Element("Melvovex_StarCRM_From"), "value"));
			Assert.Contains("已成功添加记录", from.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", "E5任务", "Melvovex_StarCRM_Employee", "E5受者",
				"Melvovex_StarCRM_StartTime", "2025-03-10", "Melvovex_StarCRM_EndTime", "2025-03-10", "Melvovex_StarCRM_Client", "E5客户")).Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Task where Melvovex_StarCRM_Name='E5任务'");

			Browser to = LoginAs("E5受者");
			Page month = to.PostBack(to.Get("Employee/PlanCal.aspx"), "YearSelect", "", Values("YearSelect", "2025", "MonthSelect", "3"));
			Assert.Matches(">10</a><br>E5派者→E5受者:<a href=\"PlanEdit.aspx\\?id=" + id + "&amp;mode=edit\" >E5任务</a>", month.Html);
			Assert.DoesNotContain(">11</a><br>E5派者", month.Html);

			Page task = to.Get("Employee/PlanEdit.aspx?id=" + id + "&mode=edit");
			Assert.NotNull(Page.Attr(task.Element("Melvovex_StarCRM_Name"), "disabled"));
			Assert.Null(Page.Attr(task.Element("Melvovex_StarCRM_Percent"), "disabled"));
			Assert.Contains("已成功修改记录", to.Submit(task, "BtSubmit", Values("Melvovex_StarCRM_Percent", "80%", "Melvovex_StarCRM_Problem", "E5无问题")).Html);
			Assert.Equal("E5任务|E5派者|E5受者|80%|E5无问题|E5客户", site.Sql("select Melvovex_StarCRM_Name,Melvovex_StarCRM_From,Melvovex_StarCRM_TO,Melvovex_StarCRM_Percent,Melvovex_StarCRM_Problem,Melvovex_StarCRM_Client from Melvovex_StarCRM_Task where Melvovex_StarCRM_Id=" + id));

			Assert.Contains(id, Ids(to.Get("Employee/Plan.aspx"), "PlanEdit.aspx"));
			Assert.Contains(id, Ids(to.Get("Employee/Plan.aspx?Client=E5客户"), "PlanEdit.aspx"));
			Assert.Empty(Ids(to.Get("Employee/Plan.aspx?Client=E5别的客户"), "PlanEdit.aspx"));
			site.AddEmployee("E5旁人", "pw", "人事", "录入员", "E5任务部");
			Assert.DoesNotContain(id, Ids(LoginAs("E5旁人").Get("Employee/Plan.aspx"), "PlanEdit.aspx"));
		}

		[Fact]
		public void WorkLogWithMoneyOnCalendarAndList()
		{
			site.AddEmployee("E5写日志", "pw", "人事", "录入员", "E5日志部");
			Browser browser = LoginAs("E5写日志");
			Page add = browser.Submit(browser.Get("Employee/Logs.aspx"), "ImBtAdd");
			Dictionary<string, string> log = Values("Melvovex_StarCRM_Result", "E5拜访", "Melvovex_StarCRM_FromTime", "2025-04-08", "Melvovex_StarCRM_ToTime", "2025-04-08", "Melvovex_StarCRM_Money", "十元");
			Page invalid = browser.Submit(add, "BtSubmit", log);
			Assert.Contains("费用", Errors(invalid));
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='E5拜访'"));
			log["Melvovex_StarCRM_Money"] = "12.5";
			Assert.Contains("已成功添加记录", browser.Submit(invalid, "BtSubmit", log).Html);
			Assert.Equal("E5写日志|E5日志部|12.5", site.Sql("select Melvovex_StarCRM_Name,Melvovex_StarCRM_Department,Melvovex_StarCRM_Money from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='E5拜访'"));
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_WorkLogs where Melvovex_StarCRM_Result='E5拜访'");

			Page month = browser.PostBack(browser.Get("Employee/LogsCal.aspx"), "MonthSelect", "", Values("YearSelect", "2025", "MonthSelect", "4"));
			Assert.Contains(">8</a><br>E5写日志:<a href=LogsEdit.aspx?id=" + id + "&mode=edit >E5拜访</a>", month.Html);
			Assert.Contains(id, Ids(browser.Get("Employee/Logs.aspx"), "LogsEdit.aspx"));
			site.AddEmployee("E5别部门", "pw", "人事", "录入员", "E5别的部");
			Assert.DoesNotContain(id, Ids(LoginAs("E5别部门").Get("Employee/Logs.aspx"), "LogsEdit.aspx"));
		}

		[Fact]
		public void ShortBoardAndEmployeeContractsAddEditDelete()
		{
			Browser admin = LoginAs("admin", "admin");
			AddEditDelete(admin, "ShortBoard.aspx", "ShortBoardEdit.aspx", "Melvovex_StarCRM_ShortBoard", "Melvovex_StarCRM_Title", "E5短板", Values());
			AddEditDelete(admin, "Embargain.aspx", "EmBargainEdit.aspx", "Melvovex_StarCRM_BargainEm", "Melvovex_StarCRM_Project", "E5合同",
				Values("Melvovex_StarCRM_Department", "总经理室", "Melvovex_StarCRM_ASignDate", "2025-01-02"));
		}

		[Fact]
		public void WhoIsOnlineListsTheDepartmentAndPages()
		{
			site.AddEmployee("E5在线一", "pw", "人事", "录入员", "E5在线部");
			site.AddEmployee("E5在线二", "pw", "人事", "录入员", "E5在线部");
			site.AddEmployee("E5外部", "pw", "人事", "录入员", "E5别部");
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1 where Melvovex_StarCRM_Name='E5在线二'");
			LoginAs("E5在线一");
			LoginAs("E5外部");
			Browser browser = LoginAs("E5在线二");
			Page all = LoginAs("E5在线一").Get("Employee/WhoOnLine.aspx");
			Assert.Contains("AddMsg.aspx?to=E5在线一", all.Html);
			Assert.Contains("AddMsg.aspx?to=E5在线二", all.Html);
			Assert.DoesNotContain("E5外部", all.Html);

			Page first = browser.Get("Employee/WhoOnLine.aspx");
			Page second = browser.PostBack(first, Pager(first));
			string name = "AddMsg.aspx\\?to=([^\"]*)\"";
			Assert.Single(Regex.Matches(first.Html, name));
			Assert.Single(Regex.Matches(second.Html, name));
			Assert.NotEqual(Regex.Match(first.Html, name).Groups[1].Value, Regex.Match(second.Html, name).Groups[1].Value);
		}

		[Fact]
		public void EmployeeEditAddsEmployeesChangesOwnPasswordOnlyAdminSaves()
		{
			Browser admin = LoginAs("admin", "admin");
			Page add = admin.Get("Employee/EmployeeEdit.aspx?mode=add");
			Dictionary<string, string> person = Values("Melvovex_StarCRM_Name", "E5新人", "Melvovex_StarCRM_Department", "E5部", "RoleCode", "录入员", "RightCode", "人事", "PageSizeB", "十");
			Page invalid = admin.Submit(add, "BtSubmit", person);
			string errors = Errors(invalid);
			Assert.Contains("大页行数", errors);
			Assert.Contains("密码", errors);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='E5新人'"));
			person["PageSizeB"] = "15";
			person["PassWord"] = "pw1";
			Page saved = admin.Submit(invalid, "BtSubmit", person);
			Assert.Equal("E5新人", Page.Attr(saved.Element("Melvovex_StarCRM_Name"), "value"));
			Assert.Equal("E5部|录入员|人事|15|menu|N", site.Sql("select Melvovex_StarCRM_Department,RoleCode,RightCode,PageSizeB,NavType,Melvovex_StarCRM_IsPublic from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='E5新人'"));
			Browser newcomer = LoginAs("E5新人", "pw1");

			Page own = newcomer.Get("Employee/EmployeeEdit.aspx");
			Assert.Equal("E5新人", Page.Attr(own.Element("Melvovex_StarCRM_Name"), "value"));
			Assert.Null(own.Element("BtSubmit"));
			Assert.DoesNotContain("您已成功更改了信息", newcomer.Submit(own, "BtPassWord", Values("OldPassWord", "pw9", "NewPassWord", "pw2")).Html);
			Assert.Contains("您已成功更改了信息", newcomer.Submit(own, "BtPassWord", Values("OldPassWord", "pw1", "NewPassWord", "pw2")).Html);
			LoginAs("E5新人", "pw2");
			Assert.EndsWith("/Login.aspx", new Browser(site).Login("E5新人", "pw1").Url.AbsolutePath);

			Page other = newcomer.Get("Employee/EmployeeEdit.aspx?StrName=admin");
			Assert.Equal("管理员", Page.Attr(other.Element("RoleCode"), "value"));
			Assert.Null(other.Element("BtSubmit"));
			Assert.Null(other.Element("BtPassWord"));
			newcomer.Submit(other, null, Values("BtSubmit", "保存", "RoleCode", "只读用户"));
			Assert.Equal("管理员", site.Sql("select RoleCode from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='admin'"));
		}

		[Fact]
		public void PrintFromDepartmentEditShowsItsTitle()
		{
			Browser admin = LoginAs("admin", "admin");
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
			Page twice = admin.Submit(admin.Submit(admin.Get("Employee/ShortBoard.aspx"), "Button2"), "Button2");
			Assert.Equal("更多条件↓", Page.Attr(twice.Element("Button2"), "value"));
		}
	}
}
