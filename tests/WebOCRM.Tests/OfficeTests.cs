/*
 * Covers the Office pages through the administrator and through employees created per test. For
 * each kind of record the tests fill the edit form and check validation messages, saved columns
 * and list links. They also page and search the lists, recycle rows into the bin, and check what
 * read-only users, clerks and department administrators may change. Tag gives names a random
 * suffix so tests sharing the fixture's database do not collide. Id, RowBox and SecondPage fetch
 * the ids, checkbox names and pager postbacks the steps need, and the file tests post multipart
 * uploads and read back the stored rows, listing and served bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	/// <summary>The Office pages (notes, requests, leave, meetings, knowledge, training, contracts, files) and the file user control.</summary>
	[Collection("Site")]
	public class OfficeTests
	{
		private readonly SiteFixture site;

		public OfficeTests(SiteFixture site)
		{
			this.site = site;
		}

		private static string Tag()
		{
			// Eight hex digits of a fresh Guid, enough to keep names unique across tests that
			// share one database.
			return Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>
		/// Each call logs a new Browser in, so two calls for one user hold two separate sessions.
		/// </summary>
		private Browser As(string name, string password = "pw")
		{
			Browser browser = new Browser(site);
			browser.Login(name, password);
			return browser;
		}

		private string Id(string table, string column, string value)
		{
			// Looks up a record's Melvovex_StarCRM_Id by one column value; callers pass tagged
			// values, so a single id comes back.
			return site.Sql("select Melvovex_StarCRM_Id from " + table + " where " + column + "='" + value + "'");
		}

		/// <summary>The name of the ChkDelete box in the grid row that shows the text.</summary>
		private static string RowBox(Page page, string text)
		{
			// Unlike the row helper in MessageTests, this one throws when no row holds the text.
			// It yields an empty string when the matching row has no ChkDelete box.
			foreach (Match row in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
			{
				if (row.Value.Contains(text))
				{
					return Regex.Match(row.Value, "name=\"([^\"]*ChkDelete)\"").Groups[1].Value;
				}
			}
			throw new ArgumentException("no row with " + text);
		}

		[Fact]
		public void NotesMoneyReimbursementsAndGoingOutAreValidatedAddedListedEditedAndRecycled()
		{
			Browser browser = As("admin", "admin");
			foreach (string[] kind in new[]
			{
				new[] { "Notes", "Melvovex_StarCRM_Notes", "通知简述" },
				new[] { "NeedMoney", "Melvovex_StarCRM_NeedMoney", "申请用款事由" },
				new[] { "NeedReimb", "Melvovex_StarCRM_NeedReimb", "申请报销事由" },
				new[] { "OutSide", "Melvovex_StarCRM_OutSide", "外出事由" },
			})
			{
				// kind holds the page prefix, the table and the label the validation summary uses
				// for the title field; the tag makes the title unique.
				string table = kind[1], title = kind[0] + Tag(), count = "select count(*) from " + table;
				Page add = browser.Get("Office/" + kind[0] + "Edit.aspx?mode=add");
				string before = site.Sql(count);
				// A blank title must come back with its label and the not-empty message in the
				// summary table and leave the row count unchanged.
				Page empty = browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Title", ""));
				Assert.Contains("<td>" + kind[2] + "</td><td>不能为空</td>", empty.Html);
				Assert.Equal(before, site.Sql(count));

				// The add succeeds when posted again from the same blank form. For the
				// administrator, the row must record author admin, department 总经理室 and DeleteFlag
				// N.
				Assert.Contains("已成功添加记录", browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Title", title, "Melvovex_StarCRM_StartTime", "2026-12-20 09:00")).Html);
				string id = Id(table, "Melvovex_StarCRM_Title", title);
				Assert.Equal("admin|总经理室|N", site.Sql("select Melvovex_StarCRM_Author, Melvovex_StarCRM_Department, DeleteFlag from " + table + " where Melvovex_StarCRM_Id=" + id));
				Assert.Contains(kind[0] + "Edit.aspx?id=" + id + "\">" + title + "</a>", browser.Get("Office/" + kind[0] + ".aspx").Html);

				Page edit = browser.Get("Office/" + kind[0] + "Edit.aspx?id=" + id);
				Assert.Contains("value=\"" + title + "\"", edit.Html);
				Assert.Contains("已成功修改记录", browser.Submit(edit, "BtSubmit", Values("Melvovex_StarCRM_Title", title + "改")).Html);
				Assert.Equal(title + "改", site.Sql("select Melvovex_StarCRM_Title from " + table + " where Melvovex_StarCRM_Id=" + id));

				Page list = browser.Get("Office/" + kind[0] + ".aspx");
				// Ticking the row's box and pressing BtnDelete recycles the row: DeleteFlag turns
				// Y and the title drops out of the normal list. Choosing Y in DropDownList1 lists
				// the bin, where the title shows again.
				Page recycled = browser.Submit(list, "BtnDelete", Values(RowBox(list, title + "改"), "on"));
				Assert.Equal("Y", site.Sql("select DeleteFlag from " + table + " where Melvovex_StarCRM_Id=" + id));
				Assert.DoesNotContain(title, recycled.Html);
				Assert.Contains(title + "改", browser.Submit(recycled, "Button1", Values("DropDownList1", "Y")).Html);
			}
		}

		[Fact]
		public void NotesListPagesPastOnePageAndHidesTheRecycleColumnFromNonAdministrators()
		{
			string prefix = "翻页" + Tag();
			for (int i = 1; i <= 11; i++)
			{
				// Eleven public notes are one more than the ten-row page. The asserts expect the
				// latest inserted first, so -11 is on page one and -01 on page two.
				site.Sql("insert into Melvovex_StarCRM_Notes (Melvovex_StarCRM_Title, Melvovex_StarCRM_Department, Melvovex_StarCRM_IsPublic, DeleteFlag) values ('" + prefix + "-" + i.ToString("00") + "','总经理室','Y','N')");
			}
			Browser admin = As("admin", "admin");
			Page first = admin.Get("Office/Notes.aspx");
			Assert.Contains("当前页有10条记录; 当前设置10条记录/每页", first.Html);
			Assert.Contains(prefix + "-11", first.Html);
			Assert.DoesNotContain(prefix + "-01", first.Html);
			// Takes the first DataGrid1 postback on the page, which the test treats as the way to
			// page two.
			Page second = admin.PostBack(first, Regex.Match(first.Html, "__doPostBack\\(&#39;(DataGrid1\\$[^&]*)&#39;").Groups[1].Value);
			Assert.Contains(prefix + "-01", second.Html);
			Assert.DoesNotContain(prefix + "-11", second.Html);

			site.AddEmployee("读者" + prefix, "pw", "办公", "只读用户", "总经理室");
			Page reader = As("读者" + prefix).Get("Office/Notes.aspx");
			Assert.Contains(prefix + "-11", reader.Html);
			// For a read-only user the recycle checkbox column is absent and the add and delete
			// buttons render disabled.
			Assert.DoesNotContain("ChkDelete", reader.Html);
			Assert.Contains("disabled", reader.Element("ImBtAdd"));
			Assert.Contains("disabled", reader.Element("BtnDelete"));
		}

		[Fact]
		public void OfficeListsSearchAndDeleteFromALaterPageShowTheRowsLeftAndKeepTheBin()
		{
			Browser browser = As("admin", "admin");
			foreach (string kind in new[] { "Notes", "NeedMoney", "NeedReimb", "OutSide" })
			{
				string prefix = kind + Tag();
				for (int i = 1; i <= 12; i++)
				{
					// Twelve rows per kind, with the twelfth already in the bin. Searching by the
					// prefix with DropDownList1 set to N therefore finds eleven rows: ten on page
					// one and -01 alone on page two.
					site.Sql("insert into Melvovex_StarCRM_" + kind + " (Melvovex_StarCRM_Title, Melvovex_StarCRM_Author, Melvovex_StarCRM_Department, Melvovex_StarCRM_IsPublic, DeleteFlag) values ('" + prefix + "-" + i.ToString("00") + "','admin','总经理室','Y','" + (i == 12 ? "Y" : "N") + "')");
				}
				Page second = SecondPage(browser, browser.Submit(browser.Get("Office/" + kind + ".aspx"), "Button1", Values("Melvovex_StarCRM_Title", prefix, "DropDownList1", "N")));
				Assert.DoesNotContain(prefix + "-11", second.Html);
				// A new search from page two must start at page one again: prefix-0 matches -01 to
				// -09, and -05 has to be visible.
				Assert.Contains(prefix + "-05", browser.Submit(second, "Button1", Values("Melvovex_StarCRM_Title", prefix + "-0")).Html);

				second = SecondPage(browser, browser.Submit(second, "Button1", Values("Melvovex_StarCRM_Title", prefix)));
				Assert.DoesNotContain(prefix + "-11", second.Html);
				// Deleting -01, the only row on page two, leaves ten rows and no second page. The
				// returned list must therefore show the remaining rows, such as -10.
				Page deleted = browser.Submit(second, "BtnDelete", Values(RowBox(second, prefix + "-01"), "on"));
				Assert.Contains(prefix + "-10", deleted.Html);

				// In the bin, pressing delete with the ticks as they are keeps both rows there.
				Page bin = browser.Submit(deleted, "Button1", Values("DropDownList1", "Y"));
				browser.Submit(bin, "BtnDelete");
				Assert.Equal("Y|Y", site.Sql("select group_concat(DeleteFlag,'|') from Melvovex_StarCRM_" + kind + " where Melvovex_StarCRM_Title in ('" + prefix + "-01','" + prefix + "-12')"));
			}
		}

		private static Page SecondPage(Browser browser, Page first)
		{
			return browser.PostBack(first, Regex.Match(first.Html, "__doPostBack\\(&#39;(DataGrid1\\$[^&]*)&#39;").Groups[1].Value);
		}

		[Fact]
		public void RequestApprovedWhileItsAuthorEditsItIsNotOverwritten()
		{
			string author = "申请人" + Tag();
			site.AddEmployee(author, "pw", "办公", "录入员", "总经理室");
			Browser browser = As(author);
			foreach (string kind in new[] { "OutSide", "Leave", "NeedMoney", "NeedReimb" })
			{
				string table = "Melvovex_StarCRM_" + kind, title = kind + Tag();
				// Each kind is added by the author and reopened before the approval flag is set
				// directly in the database, so the open form predates the approval.
				browser.Submit(browser.Get("Office/" + kind + "Edit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Title", title, "Melvovex_StarCRM_StartTime", "2026-12-20 09:00"));
				string id = Id(table, "Melvovex_StarCRM_Title", title);
				Page open = browser.Get("Office/" + kind + "Edit.aspx?id=" + id);
				Assert.DoesNotContain("disabled", open.Element("BtSubmit"));
				site.Sql("update " + table + " set Melvovex_StarCRM_IsChecked='Y' where Melvovex_StarCRM_Id=" + id);
				// Saving that stale form must be refused and leave the title and IsChecked as they
				// were.
				Assert.Contains("无权修改该记录", browser.Submit(open, "BtSubmit", Values("Melvovex_StarCRM_Title", title + "改")).Html);
				Assert.Equal(title + "|Y", site.Sql("select Melvovex_StarCRM_Title, Melvovex_StarCRM_IsChecked from " + table + " where Melvovex_StarCRM_Id=" + id));
			}
		}

		[Fact]
		public void ReadOnlyUsersAddNoRecordAndNeitherTheyNorClerksChangeTheirOwnNotes()
		{
			string tag = Tag(), reader = "只读" + tag, clerk = "录入" + tag;
			site.AddEmployee(reader, "pw", "办公", "只读用户", "总经理室");
			site.AddEmployee(clerk, "pw", "办公", "录入员", "总经理室");
			foreach (string kind in new[] { "Notes", "NeedMoney", "NeedReimb", "OutSide", "Knowledge" })
			{
				// A read-only user's add form renders the save button disabled for each of these
				// kinds.
				Assert.Contains("disabled", As(reader).Get("Office/" + kind + "Edit.aspx?mode=add").Element("BtSubmit"));
			}
			foreach (string name in new[] { reader, clerk })
			{
				// The note is authored by the user under test and titled with the user's name, so
				// Id can find it. Neither role may save or copy even its own note.
				site.Sql("insert into Melvovex_StarCRM_Notes (Melvovex_StarCRM_Title, Melvovex_StarCRM_Author, Melvovex_StarCRM_Department, DeleteFlag) values ('" + name + "','" + name + "','总经理室','N')");
				Page own = As(name).Get("Office/NotesEdit.aspx?id=" + Id("Melvovex_StarCRM_Notes", "Melvovex_StarCRM_Title", name));
				Assert.Contains("disabled", own.Element("BtSubmit"));
				Assert.Contains("disabled", own.Element("Btcopy"));
			}
		}

		[Fact]
		public void NoteRemindingEveryoneEnablesItsNotifyTime()
		{
			Browser browser = As("admin", "admin");
			Page add = browser.Get("Office/NotesEdit.aspx?mode=add");
			Assert.Contains("disabled", add.Element("NotifyTime"));
			// Ticking the remind-everyone box posts back, after which NotifyTime is enabled.
			Page remind = browser.PostBack(add, "Melvovex_StarCRM_IsChecked", "", Values("Melvovex_StarCRM_IsChecked", "on"));
			Assert.Contains("提醒大家", remind.Html);
			Assert.DoesNotContain("disabled", remind.Element("NotifyTime"));
		}

		[Fact]
		public void LeaveApprovedByAnAdministratorOfTheDepartmentIsLockedForItsAuthor()
		{
			// The tagged department is shared only by the worker and the boss created here.
			string tag = Tag(), title = "请假" + tag, worker = "员工" + tag, boss = "主管" + tag, dept = "部门" + tag;
			site.AddEmployee(worker, "pw", "办公", "录入员", dept);
			site.AddEmployee(boss, "pw", "办公", "管理员", dept);
			Browser author = As(worker);
			Page add = author.Get("Office/LeaveEdit.aspx?mode=add");
			Assert.Contains("已成功添加记录", author.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Title", title, "Melvovex_StarCRM_StartTime", "2026-12-20 09:00", "Melvovex_StarCRM_EndTime", "2026-12-21 18:00")).Html);
			string id = Id("Melvovex_StarCRM_Leave", "Melvovex_StarCRM_Title", title);
			Page own = author.Get("Office/LeaveEdit.aspx?id=" + id);
			Assert.DoesNotContain("disabled", own.Element("BtSubmit"));
			// The author may save their own leave, but its approval box renders disabled.
			Assert.Contains("disabled", own.Element("Melvovex_StarCRM_IsChecked"));

			Browser admin = As(boss);
			Page open = admin.Get("Office/LeaveEdit.aspx?id=" + id);
			// Opened by the department administrator, the form comes prefilled with that
			// administrator as OKMan and a non-empty OKTime. Saving it approves the leave while
			// keeping the original author.
			Assert.Equal(boss, open.Fields()["Melvovex_StarCRM_OKMan"]);
			Assert.NotEqual("", open.Fields()["Melvovex_StarCRM_OKTime"]);
			Assert.Contains("已成功修改记录", admin.Submit(open, "BtSubmit", Values("Melvovex_StarCRM_IsChecked", "on")).Html);
			Assert.Equal("Y|" + boss + "|" + worker, site.Sql("select Melvovex_StarCRM_IsChecked, Melvovex_StarCRM_OKMan, Melvovex_StarCRM_Author from Melvovex_StarCRM_Leave where Melvovex_StarCRM_Id=" + id));

			// After approval, the author's save button is disabled, though the record still lists
			// for them. The built-in admin, in another department, does not see it in the leave
			// list.
			Assert.Contains("disabled", author.Get("Office/LeaveEdit.aspx?id=" + id).Element("BtSubmit"));
			Assert.Contains("LeaveEdit.aspx?id=" + id + "\">" + title + "</a>", author.Get("Office/Leave.aspx").Html);
			Assert.DoesNotContain(title, As("admin", "admin").Get("Office/Leave.aspx").Html);
		}

		[Fact]
		public void MeetingsKnowledgeTrainingAndContractsAreAddedEditedAndListed()
		{
			Browser browser = As("admin", "admin");
			// Each entry gives the page prefix, the table, the name column, and one more column
			// with a value to save and read back. Train is stored in the ChairTalk table, and
			// contracts are named by Project.
			foreach (string[] kind in new[]
			{
				new[] { "Meeting", "Melvovex_StarCRM_Meeting", "Melvovex_StarCRM_Name", "Melvovex_StarCRM_StartTime", "2026-12-20 09:00" },
				new[] { "Knowledge", "Melvovex_StarCRM_Knowledge", "Melvovex_StarCRM_Name", "Melvovex_StarCRM_Department", "总经理室" },
				new[] { "Train", "Melvovex_StarCRM_ChairTalk", "Melvovex_StarCRM_Name", "Melvovex_StarCRM_Pay", "12.5" },
				new[] { "Bargain", "Melvovex_StarCRM_Bargain", "Melvovex_StarCRM_Project", "Melvovex_StarCRM_Department", "总经理室" },
			})
			{
				string table = kind[1], name = kind[0] + Tag();
				Page add = browser.Get("Office/" + kind[0] + "Edit.aspx?mode=add");
				Assert.Contains("已成功添加记录", browser.Submit(add, "BtSubmit", Values(kind[2], name, kind[3], kind[4], "Melvovex_StarCRM_Department", "总经理室")).Html);
				string id = Id(table, kind[2], name);
				Assert.Equal(kind[4], site.Sql("select " + kind[3] + " from " + table + " where Melvovex_StarCRM_Id=" + id));

				Page edit = browser.Get("Office/" + kind[0] + "Edit.aspx?id=" + id);
				Assert.Contains("已成功修改记录", browser.Submit(edit, "BtSubmit", Values(kind[2], name + "改")).Html);
				Assert.Contains(kind[0] + "Edit.aspx?id=" + id + "\">" + name + "改</a>", browser.Get("Office/" + kind[0] + ".aspx").Html);
				// ImBtAdd on a list page must lead to that kind's edit page.
				Assert.EndsWith("/Office/" + kind[0] + "Edit.aspx", browser.Submit(browser.Get("Office/" + kind[0] + ".aspx"), "ImBtAdd").Url.AbsolutePath);
			}
		}

		[Fact]
		public void LockedKnowledgeCannotBeSaved()
		{
			Browser browser = As("admin", "admin");
			string name = "锁定" + Tag();
			Page add = browser.Get("Office/KnowledgeEdit.aspx?mode=add");
			browser.Submit(add, "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Department", "总经理室"));
			string id = Id("Melvovex_StarCRM_Knowledge", "Melvovex_StarCRM_Name", name);
			Page open = browser.Get("Office/KnowledgeEdit.aspx?id=" + id);
			// The lock is set after the form was opened, so the save must be refused by a check
			// made at save time, and the reopened form must disable saving.
			site.Sql("update Melvovex_StarCRM_Knowledge set Locked='Y' where Melvovex_StarCRM_Id=" + id);
			Assert.Contains("该记录已锁定，不能修改", browser.Submit(open, "BtSubmit", Values("Melvovex_StarCRM_Name", name + "改")).Html);
			Assert.Equal(name, site.Sql("select Melvovex_StarCRM_Name from Melvovex_StarCRM_Knowledge where Melvovex_StarCRM_Id=" + id));
			Assert.Contains("disabled", browser.Get("Office/KnowledgeEdit.aspx?id=" + id).Element("BtSubmit"));
		}

		[Fact]
		public void TrainingFeeThatIsNoNumberIsListedAndNothingSaved()
		{
			Browser browser = As("admin", "admin");
			string name = "费用" + Tag();
			// A non-numeric fee gets the fee label with the not-a-number message, and no row is
			// inserted.
			Page wrong = browser.Submit(browser.Get("Office/TrainEdit.aspx?mode=add"), "BtSubmit", Values("Melvovex_StarCRM_Name", name, "Melvovex_StarCRM_Pay", "十元"));
			Assert.Contains("<td>讲座费用</td><td>不是有效的数字</td>", wrong.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_ChairTalk where Melvovex_StarCRM_Name='" + name + "'"));
		}

		[Fact]
		public void ContractListFromAClientShowsTheContractsWhereItIsPartyAOrB()
		{
			string tag = Tag(), client = "客户" + tag;
			// Three contracts: one with the client as party A, one with it as party B, and one
			// without it. Only the first two may show when Bargain.aspx is filtered by Client,
			// while the unfiltered list shows all three.
			foreach (string[] c in new[] { new[] { "甲" + tag, client, "他人" }, new[] { "乙" + tag, "他人", client }, new[] { "无关" + tag, "他人", "他人" } })
			{
				site.Sql("insert into Melvovex_StarCRM_Bargain (Melvovex_StarCRM_Project, Melvovex_StarCRM_A, Melvovex_StarCRM_B, Melvovex_StarCRM_Department, DeleteFlag) values ('" + c[0] + "','" + c[1] + "','" + c[2] + "','总经理室','N')");
			}
			Browser browser = As("admin", "admin");
			Page list = browser.Get("Office/Bargain.aspx?Client=" + Uri.EscapeDataString(client));
			Assert.Contains("甲" + tag, list.Html);
			Assert.Contains("乙" + tag, list.Html);
			Assert.DoesNotContain("无关" + tag, list.Html);
			Assert.Contains("无关" + tag, browser.Get("Office/Bargain.aspx").Html);
		}

		[Fact]
		public void UploadedFileIsListedViewedDownloadedAndDeleted()
		{
			Browser browser = As("admin", "admin");
			Page upload = browser.Get("Office/FileUpload.aspx");
			Assert.Contains("enctype=\"multipart/form-data\"", upload.Html);
			string name = "file" + Tag() + ".bin";
			byte[] data = new byte[700];
			// A seeded Random gives the same 700 bytes on every run.
			new Random(6).NextBytes(data);
			Upload none = new Upload { FileName = "empty.bin", ContentType = "application/octet-stream", Data = new byte[0] };
			// An upload with no bytes is refused with the must-choose-a-file message.
			Assert.Contains("您必须选择一个文件", browser.Submit(upload, "Submit1", null, new Dictionary<string, Upload> { { "File1", none } }).Html);
			Upload file = new Upload { FileName = name, ContentType = "application/x-office-test", Data = data };
			Assert.Contains("上传成功", browser.Submit(upload, "Submit1", Values("Melvovex_StarCRM_Info", "说明"), new Dictionary<string, Upload> { { "File1", file } }).Html);
			string id = site.Sql("select Melvovex_StarCRM_ID from Melvovex_StarCRM_File where Melvovex_StarCRM_Name='" + name + "'");
			Assert.Equal("admin|总经理室|说明", site.Sql("select Melvovex_StarCRM_Uploader, Melvovex_StarCRM_Department, Melvovex_StarCRM_Info from Melvovex_StarCRM_File where Melvovex_StarCRM_ID=" + id));

			Page files = browser.Get("Office/Files.aspx");
			Assert.Contains("file.aspx?file_id=" + id + "&mode=view\">" + name + "</a>", files.Html);
			// The list shows the size in bytes and the content type as uploaded.
			Assert.Contains("<td align=\"center\">700</td><td align=\"center\">application/x-office-test</td>", files.Html);
			string quoted = "Q&A" + Tag() + ".txt";
			// An ampersand in a file name must appear HTML-encoded as &amp; in the listing.
			browser.Submit(upload, "Submit1", null, new Dictionary<string, Upload> { { "File1", new Upload { FileName = quoted, ContentType = "text/plain", Data = data } } });
			Assert.Contains(">" + quoted.Replace("&", "&amp;") + "</a>", browser.Get("Office/Files.aspx").Html);

			Page view = browser.Get("Office/File.aspx?file_id=" + id + "&mode=view");
			Assert.Equal("application/x-office-test", view.ContentType);
			// View and download both return the stored bytes and content type unchanged; download
			// also adds an attachment disposition.
			Assert.Equal(data, view.Bytes);
			Page download = browser.Get("Office/File.aspx?file_id=" + id + "&mode=download");
			Assert.Equal(data, download.Bytes);
			Assert.Equal("application/x-office-test", download.ContentType);
			Assert.Contains("attachment", download.Disposition);

			// Delete redirects to the list and removes the row.
			Page deleted = browser.Get("Office/File.aspx?file_id=" + id + "&mode=delete");
			Assert.EndsWith("/Office/Files.aspx", deleted.Url.AbsolutePath);
			Assert.DoesNotContain(name, deleted.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_File where Melvovex_StarCRM_ID=" + id));
		}

		[Fact]
		public void ReadOnlyUserCannotUpload()
		{
			string reader = "只读" + Tag(), name = "ro" + Tag() + ".txt";
			site.AddEmployee(reader, "pw", "办公", "只读用户", "总经理室");
			Browser browser = As(reader);
			Page upload = browser.Get("Office/FileUpload.aspx");
			// The upload button is not rendered for a read-only user. Submit1 is then posted as a
			// plain value with no button pressed, and still no row may be stored.
			Assert.Null(upload.Element("Submit1"));
			Upload file = new Upload { FileName = name, ContentType = "text/plain", Data = Encoding.ASCII.GetBytes("x") };
			browser.Submit(upload, null, Values("Submit1", "上传"), new Dictionary<string, Upload> { { "File1", file } });
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_File where Melvovex_StarCRM_Name='" + name + "'"));
		}

		[Fact]
		public void FileControlSavesATextFileInItsFolderAndRefusesAnImage()
		{
			Browser browser = As("admin", "admin");
			// The control saves into PROJECT/UserControls/Files under the site root, so the test
			// reads the saved file from disk.
			string folder = Path.Combine(site.Root, "PROJECT", "UserControls", "Files"), text = "note" + Tag() + ".txt", image = "pic" + Tag() + ".png";
			Page page = browser.Get("PROJECT/UserControls/FileControlExample.aspx");
			Assert.Contains("enctype=\"multipart/form-data\"", page.Html);
			Upload file = new Upload { FileName = text, ContentType = "text/plain", Data = Encoding.UTF8.GetBytes("你好") };
			Page saved = browser.Submit(page, "FileControl1$FileButton", null, new Dictionary<string, Upload> { { "FileControl1$txtFile", file } });
			Assert.Contains("Uploaded successfully: " + text, saved.Html);
			Assert.Equal("你好", File.ReadAllText(Path.Combine(folder, text)));

			// An image/png upload is refused with its type named in the message, and no file is
			// written.
			Upload picture = new Upload { FileName = image, ContentType = "image/png", Data = new byte[] { 137, 80, 78, 71 } };
			Page refused = browser.Submit(saved, "FileControl1$FileButton", null, new Dictionary<string, Upload> { { "FileControl1$txtFile", picture } });
			Assert.Contains("File Type must be either text based or MSWord. Type: image/png", refused.Html);
			Assert.False(File.Exists(Path.Combine(folder, image)));
		}

		[Fact]
		public void PrintFromAnEditPageShowsItsTitleAsTableOrWord()
		{
			string title = "打印" + Tag();
			site.Sql("insert into Melvovex_StarCRM_NeedMoney (Melvovex_StarCRM_Title, Melvovex_StarCRM_Author, Melvovex_StarCRM_Department, DeleteFlag) values ('" + title + "','admin','总经理室','N')");
			Browser browser = As("admin", "admin");
			Page edit = browser.Get("Office/NeedMoneyEdit.aspx?id=" + Id("Melvovex_StarCRM_NeedMoney", "Melvovex_StarCRM_Title", title));
			// PrintList picks the print page: 0 goes to PrintInfo and 1 to PrintInfoWord, both
			// headed with the form's register title.
			Page table = browser.Submit(edit, "BtPrint", Values("PrintList", "0"));
			Assert.EndsWith("/include/PrintInfo.aspx", table.Url.AbsolutePath);
			Assert.Contains("申请用款登记表", table.Html);
			Assert.Contains(title, table.Html);
			Page word = browser.Submit(edit, "BtPrint", Values("PrintList", "1"));
			Assert.EndsWith("/include/PrintInfoWord.aspx", word.Url.AbsolutePath);
			Assert.Contains("申请用款登记表", word.Html);
		}

		[Fact]
		public void GoingOutEndTimeButtonOpensTheTimePage()
		{
			string title = "外出" + Tag();
			site.Sql("insert into Melvovex_StarCRM_OutSide (Melvovex_StarCRM_Title, Melvovex_StarCRM_Author, Melvovex_StarCRM_Department, Melvovex_StarCRM_EndTime, DeleteFlag) values ('" + title + "','admin','总经理室','2026-12-24 18:00','N')");
			Browser browser = As("admin", "admin");
			Page edit = browser.Get("Office/OutSideEdit.aspx?id=" + Id("Melvovex_StarCRM_OutSide", "Melvovex_StarCRM_Title", title));
			// ImageButton3 opens TimePast with the stored end time in its query string, which is
			// unescaped here before the check.
			Page time = browser.Submit(edit, "ImageButton3");
			Assert.EndsWith("/include/TimePast.aspx", time.Url.AbsolutePath);
			Assert.Contains("2026-12-24 18:00", Uri.UnescapeDataString(time.Url.Query));
		}

		[Fact]
		public void FileWithAnInvalidIdGoesBackToTheFileList()
		{
			// A file_id that is not a number sends the user back to the file list.
			Assert.EndsWith("/Office/Files.aspx", As("admin", "admin").Get("Office/File.aspx?file_id=abc").Url.AbsolutePath);
		}
	}
}
