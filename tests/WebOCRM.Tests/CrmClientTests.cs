/*
 * Drives the client and contact pages through a Browser logged in against the shared SiteFixture,
 * and checks both the rendered HTML and the rows that site.Sql reads back. Each test makes its
 * names unique with Tag. Data is seeded straight into the tables where a page flow is not what the
 * test is about. Each returned Page is passed to the next Submit or PostBack, so later posts carry
 * that page's form state. The internal Pager and CheckBoxes helpers scrape the grid HTML for the
 * next-page post-back target and the per-row delete boxes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	/// <summary>
	/// The Site collection makes the test classes in it share one SiteFixture instance and run one
	/// after another rather than in parallel, so rows seeded through Sql stay in place while a
	/// test's pages read them.
	/// </summary>
	[Collection("Site")]
	public class CrmClientTests
	{
		private readonly SiteFixture site;

		public CrmClientTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Takes the first eight of the 32 hex digits a Guid gives in N format, which has no
		/// hyphens. Appending these to names keeps rows from repeated runs apart from each other
		/// and from the name-uniqueness checks.
		/// </summary>
		private static string Tag()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		private Browser Admin()
		{
			Browser browser = new Browser(site);
			browser.Login("admin", "admin");
			return browser;
		}

		/// <summary>
		/// Returns the lowest Melvovex_StarCRM_Id for the name, so when a name occurs more than
		/// once the earliest row is the one found.
		/// </summary>
		private string Id(string table, string name)
		{
			return site.Sql("select Melvovex_StarCRM_Id from " + table + " where Melvovex_StarCRM_Name='" + name + "' order by Melvovex_StarCRM_Id limit 1");
		}

		/// <summary>The __doPostBack target of the grid's pager link (the next page).</summary>
		internal static string Pager(Page page)
		{
			// The link's argument is HTML-encoded, so its quotes appear as &#39; and the capture
			// stops at the next &. Only the first match is taken, and the assert fails the test
			// when the grid has no pager link.
			Match m = Regex.Match(page.Html, "__doPostBack\\(&#39;(DataGrid1\\$[^&]*)&#39;");
			Assert.True(m.Success, "no pager link");
			return m.Groups[1].Value;
		}

		internal static string[] CheckBoxes(Page page)
		{
			List<string> names = new List<string>();
			// Each grid row renders one input whose name ends in ChkDelete, so the number of names
			// equals the number of rows shown. A test ticks a row by posting that name with "on".
			foreach (Match m in Regex.Matches(page.Html, "name=\"([^\"]*ChkDelete)\""))
			{
				names.Add(m.Groups[1].Value);
			}
			return names.ToArray();
		}

		[Fact]
		public void ClientIsValidatedAddedEditedCopiedAndItsNameKeptUnique()
		{
			Browser browser = Admin();
			string name = "客户甲" + Tag();
			Page add = browser.Get("Crm/ClientEdit.aspx?mode=add");
			// The count is taken before the empty submit, so the next assert can show that the
			// refused add inserted nothing.
			string before = site.Sql("select count(*) from Melvovex_StarCRM_Client");
			Page empty = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", ""));
			Assert.Contains("<td>客户名称</td><td>不能为空</td>", empty.Html);
			Assert.Equal(before, site.Sql("select count(*) from Melvovex_StarCRM_Client"));

			// The post goes from the original add page, not from the error page, so it carries a
			// fresh add form.
			Page added = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Phone", "010-1"));
			Assert.Contains("已成功添加记录", added.Html);
			string id = Id("Melvovex_StarCRM_Client", name);
			// A new client gets the logged-in admin as recorder, the department the test expects
			// for admin, and DeleteFlag N. The expected text joins the three selected columns with
			// |.
			Assert.Equal("总经理室|admin|N", site.Sql("select Melvovex_StarCRM_Department, Melvovex_StarCRM_Recorder, DeleteFlag from Melvovex_StarCRM_Client where Melvovex_StarCRM_Id=" + id));

			// Resubmitting the same name from the success page must hit the uniqueness check, and
			// the row count for that name stays at one.
			Page again = browser.Submit(added, "BtSubmit", Values("Melvovex_StarCRM_Name", name));
			Assert.Contains("请确保客户名的唯一性", again.Html);
			Assert.Equal("1", site.Sql("select count(*) from Melvovex_StarCRM_Client where Melvovex_StarCRM_Name='" + name + "'"));

			Page edit = browser.Get("Crm/ClientEdit.aspx?id=" + id);
			Assert.Contains("value=\"" + name + "\"", edit.Html);
			// Only the phone is posted; the name and the other fields come from the values the
			// edit page loaded.
			Page saved = browser.Submit(edit, "BtSubmit", Values("Melvovex_StarCRM_Phone", "010-2"));
			Assert.Contains("已成功修改记录", saved.Html);
			Assert.Equal("010-2", site.Sql("select Melvovex_StarCRM_Phone from Melvovex_StarCRM_Client where Melvovex_StarCRM_Id=" + id));

			// Btcopy inserts a new row from the saved form under the changed name, and the row
			// keeps the edited phone 010-2. Posting the copy page again with its name unchanged
			// then hits the uniqueness check.
			Page copied = browser.Submit(saved, "Btcopy", Values("Melvovex_StarCRM_Name", name + "副本"));
			Assert.Contains("已成功复制记录", copied.Html);
			Assert.Equal("010-2", site.Sql("select Melvovex_StarCRM_Phone from Melvovex_StarCRM_Client where Melvovex_StarCRM_Name='" + name + "副本'"));
			Assert.Contains("请确保客户名的唯一性", browser.Submit(copied, "Btcopy").Html);
		}

		[Fact]
		public void ClientSearchDeleteRecycleBinPagingAndExcelExport()
		{
			string prefix = "客户页" + Tag();
			// Twelve rows, prefix-00 to prefix-11, fill one page of ten and leave two for page
			// two. The asserts show descending order: page one holds -11 down to -02, and page two
			// holds -01 and -00.
			for (int i = 0; i < 12; i++)
			{
				site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department, DeleteFlag) values ('" + prefix + "-" + i.ToString("00") + "','总经理室','N')");
			}
			Browser browser = Admin();
			Page found = browser.Submit(browser.Get("Crm/Client.aspx"), "Button1", Values("Melvovex_StarCRM_Name", prefix));
			Assert.Equal(10, CheckBoxes(found).Length);
			Assert.Contains(prefix + "-11", found.Html);
			Assert.DoesNotContain(prefix + "-01", found.Html);
			Assert.Contains("ClientEdit.aspx?id=" + Id("Melvovex_StarCRM_Client", prefix + "-11"), found.Html);

			Page second = browser.PostBack(found, Pager(found));
			Assert.Equal(2, CheckBoxes(second).Length);
			Assert.Contains(prefix + "-01", second.Html);
			Assert.Contains(prefix + "-00", second.Html);
			Assert.DoesNotContain(prefix + "-11", second.Html);

			// The export is posted from the first search result, and its body must carry -11, a
			// row of that result.
			Page excel = browser.PostBack(found, "ExportExcel");
			Assert.Equal("application/vnd.ms-excel", excel.ContentType);
			Assert.Contains("filename=Client.xls", excel.Disposition);
			Assert.Contains(prefix + "-11", excel.Html);

			string victim = prefix + "-05";
			// Narrowing the search to a single name leaves one row, so CheckBoxes(one)[0] is that
			// row's box.
			Page one = browser.Submit(found, "Button1", Values("Melvovex_StarCRM_Name", victim));
			Page deleted = browser.Submit(one, "BtnDelete", Values(CheckBoxes(one)[0], "on"));
			Assert.Empty(CheckBoxes(deleted));
			Assert.Equal("Y", site.Sql("select DeleteFlag from Melvovex_StarCRM_Client where Melvovex_StarCRM_Name='" + victim + "'"));
			// Setting DropDownList1 to Y lists the rows flagged deleted, so the deleted client
			// shows up there.
			Page bin = browser.Submit(deleted, "Button1", Values("DropDownList1", "Y"));
			Assert.Contains("<td>" + victim + "</td>", bin.Html);
		}

		[Fact]
		public void ClientPrintsAsTableAndAsWordAndTimePastCountsTheDays()
		{
			string name = "客户印" + Tag();
			// FirstTime is set exactly two days back to the second, so the elapsed text reads 2
			// days 0 hours 0 minutes as long as the page is loaded within the same minute.
			string twoDaysBack = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss");
			site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name, Melvovex_StarCRM_FirstTime, Melvovex_StarCRM_Department) values ('" + name + "','" + twoDaysBack + "','总经理室')");
			Browser browser = Admin();
			Page edit = browser.Get("Crm/ClientEdit.aspx?id=" + Id("Melvovex_StarCRM_Client", name));

			// PrintList 0 sends the record to the HTML PrintInfo page, and PrintList 1 returns the
			// same record as a Word response.
			Page table = browser.Submit(edit, "BtPrint", Values("PrintList", "0"));
			Assert.EndsWith("/include/PrintInfo.aspx", table.Url.AbsolutePath);
			Assert.Contains("客户资料", table.Html);
			Assert.Contains("<td>客户名称</td><td>" + name + "</td>", table.Html);
			Page word = browser.Submit(edit, "BtPrint", Values("PrintList", "1"));
			Assert.Equal("application/vnd.ms-word", word.ContentType);
			Assert.Contains(name, word.Html);
			// PrintInfo takes its heading from the title query value.
			Assert.Contains("<span id=\"LabTitle\">供应商</span>", browser.Get("include/PrintInfo.aspx?title=供应商").Html);

			// ImageButton1 opens TimePast for the record's FirstTime.
			Page past = browser.Submit(edit, "ImageButton1");
			Assert.EndsWith("/include/TimePast.aspx", past.Url.AbsolutePath);
			Assert.Contains("距今已过 2 天 0 小时 0 分钟", past.Html);
			// Two days ahead less 30 minutes is 1 day 23 hours 30 minutes away, so the remaining
			// whole days come to 1. The time is wrapped in single quotes here, as in the other
			// TimePast calls.
			Assert.Contains("距今还有 1 天", browser.Get("include/TimePast.aspx?StrTime='" + DateTime.Now.AddDays(2).AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss") + "'").Html);
			Assert.Contains("这不是一个有效的时间", browser.Get("include/TimePast.aspx?StrTime='不是时间'").Html);
		}

		[Fact]
		public void ContactIsValidatedAddedEditedCopiedAndPrinted()
		{
			Browser browser = Admin();
			string tag = Tag();
			string client = "客户联" + tag;
			string name = "联系人" + tag;
			// The client row is seeded first, so the contact added below can name it.
			site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department) values ('" + client + "','总经理室')");
			Page add = browser.Get("Crm/LinkmanEdit.aspx?mode=add");
			Page empty = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", ""));
			Assert.Contains("不能为空", empty.Html);
			Page added = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Client", client, "Melvovex_StarCRM_Sex", "女"));
			Assert.Contains("已成功添加记录", added.Html);
			string id = Id("Melvovex_StarCRM_Linkman", name);
			Assert.Equal(client + "|女|总经理室", site.Sql("select Melvovex_StarCRM_Client, Melvovex_StarCRM_Sex, Melvovex_StarCRM_Department from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Id=" + id));
			Assert.Contains("请确保联系人名的唯一性", browser.Submit(added, "BtSubmit", Values("Melvovex_StarCRM_Name", name)).Html);

			Page edit = browser.Get("Crm/LinkmanEdit.aspx?id=" + id);
			// The stored sex comes back as the checked radio button with that value.
			Assert.Contains("value=\"女\" checked=\"checked\"", edit.Html);
			Page saved = browser.Submit(edit, "BtSubmit", Values("Melvovex_StarCRM_Mobile", "139"));
			Assert.Contains("已成功修改记录", saved.Html);
			Assert.Equal("139", site.Sql("select Melvovex_StarCRM_Mobile from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Id=" + id));
			Assert.Contains("已成功复制记录", browser.Submit(saved, "Btcopy", Values("Melvovex_StarCRM_Name", name + "b")).Html);
			Assert.Equal(client + "|139", site.Sql("select Melvovex_StarCRM_Client, Melvovex_StarCRM_Mobile from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Name='" + name + "b'"));

			// Print is posted from the edit page as it was first loaded, before the mobile change.
			Page print = browser.Submit(edit, "BtPrint", Values("PrintList", "0"));
			Assert.Contains("联系人资料", print.Html);
			Assert.Contains(name, print.Html);
		}

		[Fact]
		public void ContactSearchDeletePagingWordExportAndPicker()
		{
			string prefix = "联页" + Tag();
			// Eleven contacts of one client put ten rows on page one and one on page two. The
			// Client query value filters the list without any search being submitted.
			for (int i = 0; i < 11; i++)
			{
				site.Sql("insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Client, Melvovex_StarCRM_Department) values ('" + prefix + "-" + i.ToString("00") + "','" + prefix + "客户','总经理室')");
			}
			Browser browser = Admin();
			Page byClient = browser.Get("Crm/Linkman.aspx?Client=" + Uri.EscapeDataString(prefix + "客户"));
			Assert.Equal(10, CheckBoxes(byClient).Length);
			Page second = browser.PostBack(byClient, Pager(byClient));
			Assert.Single(CheckBoxes(second));
			Assert.Contains(prefix + "-00", second.Html);

			Page list = browser.Get("Crm/Linkman.aspx");
			Page found = browser.Submit(list, "Button1", Values("Melvovex_StarCRM_Name", prefix + "-03"));
			Assert.Single(CheckBoxes(found));
			Assert.Contains("LinkmanEdit.aspx?id=" + Id("Melvovex_StarCRM_Linkman", prefix + "-03"), found.Html);
			Page word = browser.PostBack(found, "ExportWord");
			Assert.Equal("application/vnd.ms-word", word.ContentType);
			Assert.Contains("filename=Linkman.doc", word.Disposition);
			Assert.Contains(prefix + "-03", word.Html);

			Page deleted = browser.Submit(found, "BtnDelete", Values(CheckBoxes(found)[0], "on"));
			Assert.Empty(CheckBoxes(deleted));
			Assert.Equal("Y", site.Sql("select DeleteFlag from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Name='" + prefix + "-03'"));
			Assert.Contains("<td>" + prefix + "-03</td>", browser.Submit(deleted, "Button1", Values("DropDownList1", "Y")).Html);

			// type=sel turns the list into a picker: it adds the selection column heading and has
			// no delete button, while the plain list loaded earlier shows no such heading.
			Page picker = browser.Get("Crm/Linkman.aspx?type=sel");
			Assert.Contains("选择编号", picker.Html);
			Assert.DoesNotContain("选择编号", list.Html);
			Assert.Null(picker.Element("BtnDelete"));
		}

		[Fact]
		public void ReadOnlyUserCannotSubmitAClient()
		{
			string user = "只读" + Tag();
			string name = "客户读" + Tag();
			// The role passed here for the new employee leaves the edit page readable but without
			// submit or copy buttons, and the list without add or delete.
			site.AddEmployee(user, "pw", "客户", "只读用户", "总经理室");
			site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department) values ('" + name + "','总经理室')");
			Browser browser = new Browser(site);
			browser.Login(user, "pw");
			Page edit = browser.Get("Crm/ClientEdit.aspx?id=" + Id("Melvovex_StarCRM_Client", name));
			Assert.Contains("value=\"" + name + "\"", edit.Html);
			Assert.Null(edit.Element("BtSubmit"));
			Assert.Null(edit.Element("Btcopy"));
			Page list = browser.Get("Crm/Client.aspx");
			Assert.Null(list.Element("ImBtAdd"));
			Assert.Null(list.Element("BtnDelete"));
		}

		[Fact]
		public void SearchOrDeleteFromTheSecondPageOfClientsOrContactsShowsRows()
		{
			string prefix = "二页" + Tag();
			for (int i = 0; i < 11; i++)
			{
				// With eleven matching rows in each table, page two holds a single row.
				site.Sql("insert into Melvovex_StarCRM_Client (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department) values ('" + prefix + i + "','总经理室')");
				site.Sql("insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department) values ('" + prefix + i + "','总经理室')");
			}
			Browser browser = Admin();
			foreach (string list in new[] { "Crm/Client.aspx", "Crm/Linkman.aspx" })
			{
				Page found = browser.Submit(browser.Get(list), "Button1", Values("Melvovex_StarCRM_Name", prefix));
				Page second = browser.PostBack(found, Pager(found));
				// The search is posted from page two. prefix3 is the only name from prefix0 to
				// prefix10 that contains the prefix followed by 3, so exactly one row must be
				// listed.
				Assert.Single(CheckBoxes(browser.Submit(second, "Button1", Values("Melvovex_StarCRM_Name", prefix + "3"))));
				// Page two is fetched again from the first result, so the delete acts on that
				// page's only box. The ten remaining rows must then show as a full first page.
				second = browser.PostBack(found, Pager(found));
				Assert.Equal(10, CheckBoxes(browser.Submit(second, "BtnDelete", Values(CheckBoxes(second)[0], "on"))).Length);
			}
		}

		[Fact]
		public void ContactSearchByMobileListsOnlyThatContact()
		{
			string name = "手机" + Tag();
			// The two contacts share the name prefix, so only the mobile number can narrow the
			// result to the first one.
			site.Sql("insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Mobile, Melvovex_StarCRM_Department) values ('" + name + "a','13900000007','总经理室'), ('" + name + "b','13800000008','总经理室')");
			Browser browser = Admin();
			Page found = browser.Submit(browser.Get("Crm/Linkman.aspx"), "Button1", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Mobile", "13900000007"));
			Assert.Single(CheckBoxes(found));
			Assert.Contains(name + "a", found.Html);
		}

		[Fact]
		public void ContactSalaryWithDecimalsIsRefusedByTheValidator()
		{
			string name = "年薪" + Tag();
			Browser browser = Admin();
			// 8500.50 is not an integer, so the validator refuses it and no row is inserted.
			Page page = browser.Submit(browser.Get("Crm/LinkmanEdit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Salary", "8500.50"));
			Assert.Contains("<td>年薪</td><td>不是有效的整数</td>", page.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Name='" + name + "'"));
		}

		[Fact]
		public void ContactWithoutSexIsCopiedAsItIsAddedAndTheCopyReopens()
		{
			string name = "无性别" + Tag();
			Browser browser = Admin();
			// An empty sex is posted on add. The copy made from it must keep that sex empty, and
			// the copy's edit page must still open.
			browser.Submit(browser.Get("Crm/LinkmanEdit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Sex", ""));
			Page edit = browser.Get("Crm/LinkmanEdit.aspx?id=" + Id("Melvovex_StarCRM_Linkman", name));
			Assert.Contains("已成功复制记录", browser.Submit(edit, "Btcopy", Values("Melvovex_StarCRM_Name", name + "b")).Html);
			// The comparison is done in SQL and yields 1 when the copy's stored sex is the empty
			// string.
			Assert.Equal("1", site.Sql("select Melvovex_StarCRM_Sex='' from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Name='" + name + "b'"));
			Assert.Contains("value=\"" + name + "b\"", browser.Get("Crm/LinkmanEdit.aspx?id=" + Id("Melvovex_StarCRM_Linkman", name + "b")).Html);
		}

		[Fact]
		public void ContactWithASexOutsideTheListOpensPrintsAndIsCopied()
		{
			string name = "旧性别" + Tag();
			// The seeded sex value is one the form's radio list does not offer. The page must
			// still open, print and copy, and the expected |010-3 shows that the copy stores the
			// sex as empty.
			site.Sql("insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Sex, Melvovex_StarCRM_Phone, Melvovex_StarCRM_Department) values ('" + name + "','未填','010-3','总经理室')");
			Browser browser = Admin();
			Page edit = browser.Get("Crm/LinkmanEdit.aspx?id=" + Id("Melvovex_StarCRM_Linkman", name));
			Assert.Contains("value=\"010-3\"", edit.Element("Melvovex_StarCRM_Phone"));
			Assert.Contains("<td>联系人姓名</td><td>" + name + "</td>", browser.Submit(edit, "BtPrint", Values("PrintList", "0")).Html);
			Assert.Contains("已成功复制记录", browser.Submit(edit, "Btcopy", Values("Melvovex_StarCRM_Name", name + "b")).Html);
			Assert.Equal("|010-3", site.Sql("select Melvovex_StarCRM_Sex, Melvovex_StarCRM_Phone from Melvovex_StarCRM_Linkman where Melvovex_StarCRM_Name='" + name + "b'"));
		}
	}
}
