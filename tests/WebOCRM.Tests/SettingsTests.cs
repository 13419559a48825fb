/*
 * Drives the running site through a logged-in Browser and checks both the returned HTML and the
 * SQLite database, which it reads and seeds through SiteFixture.Sql. Every test class in the
 * "Site" collection shares one SiteFixture, so rows inserted here stay visible to later tests
 * unless a test restores them. Pages are chained: each Submit or PostBack is given the previous
 * Page, so a test must follow the same order a user would take through a form. FirstCells pulls
 * grid rows out of HTML with regular expressions, and JpegWidth reads the chart images' pixel
 * width from the JPEG header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	/// <summary>Company settings, backup, city search, suppliers, charts and the other tool pages.</summary>
	[Collection("Site")]
	public class SettingsTests
	{
		private readonly SiteFixture site;

		public SettingsTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Each call makes a new Browser and logs it in as admin, so each test gets a session of
		/// its own.
		/// </summary>
		private Browser Admin()
		{
			Browser browser = new Browser(site);
			browser.Login("admin", "admin");
			return browser;
		}

		/// <summary>The text of the first cell of each data row of a grid (header and pager left out).</summary>
		private static List<string> FirstCells(Page page, string grid)
		{
			// Takes everything from the grid's opening table tag to its first closing table tag,
			// non-greedy; a table nested inside the grid would cut this short.
			string table = Regex.Match(page.Html, "<table[^>]*id=\"" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
			// A row counts only when its first cell is followed directly by another cell, and
			// Skip(1) drops the first row that matches.
			return Regex.Matches(table, "<tr[^>]*>\\s*<td>(.*?)</td><td", RegexOptions.Singleline).Cast<Match>().Skip(1).Select(m => m.Groups[1].Value).ToList();
		}

		/// <summary>The width in a JPEG's frame header (SOF0-SOF3), walking the segments from the start.</summary>
		private static int JpegWidth(byte[] jpeg)
		{
			Assert.True(jpeg.Length > 4 && jpeg[0] == 0xFF && jpeg[1] == 0xD8, "not a JPEG");
			// Index 2 is the first marker after the two-byte start-of-image marker.
			int i = 2;
			// Stops at the first frame header, marker 0xC0 through 0xC3, or at any byte that is
			// not a marker, which the assert below then rejects.
			while (jpeg[i] == 0xFF && (jpeg[i + 1] < 0xC0 || jpeg[i + 1] > 0xC3))
			{
				// Each segment length is big-endian and counts its own two bytes but not the
				// marker; a segment at i=20 with length 0x0011 moves i to 20+2+17=39.
				i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]);
			}
			Assert.Equal(0xFF, jpeg[i]);
			// A frame header is marker(2), length(2), precision(1), height(2), width(2), so the
			// width is bytes i+7 and i+8.
			return jpeg[i + 7] << 8 | jpeg[i + 8];
		}

		[Fact]
		public void SystemAdministratorSavesTheCompanySettings()
		{
			Browser browser = Admin();
			// After the save, the page is loaded again so that the check reads the stored values
			// and not the values echoed back by the post.
			Page saved = browser.Submit(browser.Get("Config/Config.aspx"), "Button1", Values("Melvovex_StarCRM_Name", "设置测试公司", "Melvovex_StarCRM_Phone", "010-88886666"));
			Assert.Contains("已成功修改记录", saved.Html);
			Dictionary<string, string> fields = browser.Get("Config/Config.aspx").Fields();
			Assert.Equal("设置测试公司", fields["Melvovex_StarCRM_Name"]);
			Assert.Equal("010-88886666", fields["Melvovex_StarCRM_Phone"]);
			// Restores the company row, because the fixture's database is shared by the later
			// tests.
			site.Sql("update Melvovex_StarCRM_Company set Melvovex_StarCRM_Name='示例公司', Melvovex_StarCRM_Phone=''");
		}

		[Fact]
		public void SettingsButtonsAreDisabledWithoutSystemAdministrator()
		{
			// This employee has rights but is not a system administrator, so the save buttons on
			// both settings pages must render with a disabled attribute.
			site.AddEmployee("设置员", "pw", "客户,库存", "管理员", "总经理室");
			Browser browser = new Browser(site);
			browser.Login("设置员", "pw");
			foreach (string path in new[] { "Config/Config.aspx", "Config/Backup.aspx" })
			{
				Assert.NotNull(Page.Attr(browser.Get(path).Element("Button1"), "disabled"));
			}
		}

		[Fact]
		public void BackupWritesOverAnEarlierBackup()
		{
			// A unique temporary file name means a backup from another run cannot already sit at
			// this path.
			string path = Path.Combine(Path.GetTempPath(), "webocrm-backup-" + Guid.NewGuid().ToString("N") + ".db");
			try
			{
				Browser browser = Admin();
				Page page = browser.Get("Config/Backup.aspx");
				Assert.Contains("已成功备份", browser.Submit(page, "Button1", Values("TextBox1", path)).Html);
				// Attaching the backup within the same sqlite3 call lets one query count rows
				// inside the backup file.
				Assert.Equal("1", site.Sql("attach database '" + path + "' as b; select count(*) from b.Melvovex_StarCRM_Company"));
				// This department row is added only after the first backup, so finding it in the
				// file proves that the second backup replaced the first.
				site.Sql("insert into Melvovex_StarCRM_DepartMent (Name) values ('备份部')");
				Assert.Contains("已成功备份", browser.Submit(page, "Button1", Values("TextBox1", path)).Html);
				Assert.Equal("1", site.Sql("attach database '" + path + "' as b; select count(*) from b.Melvovex_StarCRM_DepartMent where Name='备份部'"));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void BackupWithAnEmptyFileNameIsNotReportedAsDone()
		{
			Browser browser = Admin();
			Assert.DoesNotContain("已成功备份", browser.Submit(browser.Get("Config/Backup.aspx"), "Button1", Values("TextBox1", "")).Html);
		}

		[Fact]
		public void CitySearchListsProvincesAndFindsCities()
		{
			Browser browser = Admin();
			Page page = browser.Get("Tools/CitySearch.aspx");
			string list = Regex.Match(page.Html, "<select[^>]*id=\"Lprovince\".*?</select>", RegexOptions.Singleline).Value;
			// The province dropdown must hold exactly 34 options.
			Assert.Equal(34, Regex.Matches(list, "<option").Count);
			// The value of the option that is selected when the page first loads is the default
			// province.
			string first = Regex.Match(list, "<option selected=\"selected\" value=\"(\\d+)\"").Groups[1].Value;
			// Sql returns one string, so this holds only if the default province has exactly one
			// city, and the grid must show just that city.
			Assert.Equal(new[] { site.Sql("select City from Melvovex_StarCRM_City where ProvinceID=" + first) }, FirstCells(page, "DataGrid1"));

			// Changing the dropdown posts back with province id 11, and the grid must then list
			// that province's single city.
			Page zhejiang = browser.PostBack(page, "Lprovince", "", Values("Lprovince", "11"));
			Assert.Equal(new[] { "杭州" }, FirstCells(zhejiang, "DataGrid1"));

			Page byZip = browser.Submit(zhejiang, "Button1", Values("ZIP", "830000"));
			Assert.Equal(new[] { "乌鲁木齐" }, FirstCells(byZip, "DataGrid1"));

			// The ZIP box is cleared so that only the city name applies; a name with no match must
			// leave the grid without rows.
			Page none = browser.Submit(byZip, "Button1", Values("ZIP", "", "City", "无此城市"));
			Assert.Empty(FirstCells(none, "DataGrid1"));
		}

		[Fact]
		public void SupplierIsAddedEditedPrintedAndListed()
		{
			Browser browser = Admin();
			Page add = browser.Get("Storehouse/Provide.aspx");
			// The add image button sends the browser to the edit page in add mode.
			add = browser.Submit(add, "ImBtAdd");
			Assert.EndsWith("ProvideEdit.aspx?mode=add", add.Url.PathAndQuery);

			Page empty = browser.Submit(add, "BtSubmit");
			string errors = Regex.Match(empty.Html, "<table[^>]*id=\"DGValidate\".*?</table>", RegexOptions.Singleline).Value;
			Assert.Contains("供应商名称", errors);
			Assert.Contains("不能为空", errors);
			// A submit with an empty name must show the required-field message and must not insert
			// a row with an empty name.
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Provide where Melvovex_StarCRM_Name=''"));

			Page added = browser.Submit(empty, "BtSubmit", Values("Melvovex_StarCRM_Name", "一号供应商", "Melvovex_StarCRM_Phone", "0571-1234", "Melvovex_StarCRM_Linkman", "王经理", "Melvovex_StarCRM_Time", "2020-1-1", "Melvovex_StarCRM_Department", "采购部"));
			Assert.Contains("已成功添加记录", added.Html);
			string id = site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Provide where Melvovex_StarCRM_Name='一号供应商'");

			Page edit = browser.Get("Storehouse/ProvideEdit.aspx?id=" + id);
			Assert.Equal("0571-1234", edit.Fields()["Melvovex_StarCRM_Phone"]);
			// Only the phone and the public flag are posted; the linkman is expected to keep its
			// earlier value, as the row check below shows with the pipe-separated columns sqlite3
			// prints.
			Page edited = browser.Submit(edit, "BtSubmit", Values("Melvovex_StarCRM_Phone", "0571-5678", "Melvovex_StarCRM_IsPublic", "on"));
			Assert.Contains("已成功修改记录", edited.Html);
			Assert.Equal("0571-5678|王经理|Y|N", site.Sql("select Melvovex_StarCRM_Phone, Melvovex_StarCRM_Linkman, Melvovex_StarCRM_IsPublic, DeleteFlag from Melvovex_StarCRM_Provide where Melvovex_StarCRM_Id=" + id));

			Page print = browser.Submit(edited, "BtPrint");
			Assert.EndsWith("/include/PrintInfo.aspx", print.Url.AbsolutePath);
			// The title travels percent-encoded in the query, so it is decoded before it is
			// compared.
			Assert.Equal("?title=供应商", Uri.UnescapeDataString(print.Url.Query));
			Assert.Contains("一号供应商", print.Html);

			Page list = browser.Get("Storehouse/Provide.aspx");
			Assert.Contains("<a href=\"ProvideEdit.aspx?id=" + id + "\">一号供应商</a>", list.Html);
		}

		[Fact]
		public void SupplierListShowsPublicAndOwnDepartmentOutsideTheRecycleBin()
		{
			// Four suppliers cover each case: own department and private, another department and
			// private, another department and public, and public but flagged deleted.
			site.Sql("insert into Melvovex_StarCRM_Provide (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department, Melvovex_StarCRM_IsPublic, DeleteFlag) values "
				+ "('本部门供应商','总经理室','N','N'), ('他部门供应商','销售部','N','N'), ('公开供应商','销售部','Y','N'), ('回收站供应商','总经理室','Y','Y')");
			string html = Admin().Get("Storehouse/Provide.aspx").Html;
			Assert.Contains("本部门供应商", html);
			Assert.Contains("公开供应商", html);
			// A private supplier of another department and a deleted supplier must both stay off
			// the list, even though the deleted one is public.
			Assert.DoesNotContain("他部门供应商", html);
			Assert.DoesNotContain("回收站供应商", html);
		}

		[Fact]
		public void ChartDrawsAPieOrABarOfATableAndRefusesOddTableNames()
		{
			// Clearing the table first keeps the count at three when the test runs against a
			// database that already holds the table.
			site.Sql("create table if not exists ChartTest (Amount INTEGER, Label TEXT); delete from ChartTest; insert into ChartTest values (30,'甲'), (50,'乙'), (20,'丙')");
			Browser browser = Admin();
			// Each chart is drawn once with imgtype=1 and once without it, and both must be a JPEG
			// exactly 300 pixels wide.
			foreach (string type in new[] { "&imgtype=1", "" })
			{
				Page chart = browser.Get("include/GenDataChart.aspx?tableName=ChartTest&dataColumnName=Amount&labelColumnName=Label&title=%E9%94%80%E5%94%AE&width=300" + type);
				Assert.Equal("image/jpeg", chart.ContentType);
				Assert.Equal(300, JpegWidth(chart.Bytes));
			}
			// A table name with a semicolon and a second statement must give a server error rather
			// than an image, and the table must still hold all three rows.
			Page refused = browser.Get("include/GenDataChart.aspx?tableName=ChartTest;drop%20table%20ChartTest&dataColumnName=Amount&labelColumnName=Label&width=300");
			Assert.Equal(System.Net.HttpStatusCode.InternalServerError, refused.Status);
			Assert.NotEqual("image/jpeg", refused.ContentType);
			Assert.Equal("3", site.Sql("select count(*) from ChartTest"));
		}

		[Fact]
		public void ChartOfAnEmptyTableOrOfEmptyValuesOrNumberLabelsIsAnImage()
		{
			// ChartEmpty stays empty, and ChartNull has one row with a null label and one with a
			// null amount.
			site.Sql("create table if not exists ChartEmpty (Amount INTEGER, Label TEXT); create table if not exists ChartNull (Amount INTEGER, Label TEXT); delete from ChartNull; insert into ChartNull values (30,'甲'), (50,NULL), (NULL,'丙')");
			Browser browser = Admin();
			// The third query uses the numeric Amount column as the labels.
			foreach (string query in new[] { "ChartEmpty&labelColumnName=Label", "ChartNull&labelColumnName=Label", "ChartNull&labelColumnName=Amount" })
			{
				foreach (string type in new[] { "&imgtype=1", "" })
				{
					Assert.Equal("image/jpeg", browser.Get("include/GenDataChart.aspx?dataColumnName=Amount&width=300" + type + "&tableName=" + query).ContentType);
				}
			}
		}

		[Fact]
		public void ChartBarOfAValueFarAboveTheAverageStaysBelowTheTitle()
		{
			// The third value is ten times the other two, so it pushes its bar toward the top of
			// the image.
			site.Sql("create table if not exists ChartHigh (Amount INTEGER, Label TEXT); delete from ChartHigh; insert into ChartHigh values (10,'甲'), (10,'乙'), (100,'丙')");
			Page chart = Admin().Get("include/GenDataChart.aspx?tableName=ChartHigh&dataColumnName=Amount&labelColumnName=Label&title=%E9%94%80%E5%94%AE&width=300");
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(new MemoryStream(chart.Bytes)))
			{
				// Pixel (245, 2) lies near the top edge where the third bar would end; it must
				// still be near white.
				System.Drawing.Color top = image.GetPixel(245, 2);
				Assert.True(top.R > 240 && top.G > 240 && top.B > 240, "the third bar reaches the top: " + top);
			}
		}

		[Fact]
		public void NavTypeWithoutAKnownLayoutOpensAgain()
		{
			// The empty last argument gives this employee an empty NavType instead of the default
			// "menu".
			site.AddEmployee("导航员", "pw", "客户", "录入员", "销售部", "");
			Browser browser = new Browser(site);
			browser.Login("导航员", "pw");
			Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("include/NavType.aspx").Status);
			// The second request checks that the page still opens after the first has been served.
			Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("include/NavType.aspx").Status);
		}

		[Fact]
		public void ColourPickerListsTheWebSafeColours()
		{
			Page page = Admin().Get("include/ColorPickMelvovex.aspx?id=Color1&formname=Form1");
			MatchCollection cells = Regex.Matches(page.Html, "<td onclick=\"colorClick\\(this\\);\" style=\"background-color:([0-9A-F]{6});\"");
			// 216 is 6×6×6, the count of colours whose red, green and blue each take one of six
			// steps; duplicate cells are counted once.
			Assert.Equal(216, cells.Cast<Match>().Select(m => m.Groups[1].Value).Distinct().Count());
			Assert.Contains("<form name=\"f1\">", page.Html);
			Assert.Contains("function colorClick(td)", page.Html);
			Assert.NotNull(page.Element("ColorText"));
		}

		[Fact]
		public void PerformanceCountersListCategoriesCountersInstancesAndAValue()
		{
			Browser browser = Admin();
			Page page = browser.Get("include/performanceCounter.aspx");
			Assert.Contains("<option selected=\"selected\" value=\"Processor\">", page.Html);
			Assert.Contains("<option value=\"Mono Memory\">", page.Html);
			// On first load the error label must contain the text CategoryHelp.
			Assert.Contains("CategoryHelp", Regex.Match(page.Html, "id=\"lblError\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

			// Each selection posts back and fills the next list; the lists below the one being
			// changed are sent as null.
			page = browser.PostBack(page, "listCategory", "", Values("listCategory", "Processor", "listCounters", null, "listCounterInstances", null));
			Assert.Contains("<option value=\"% Processor Time\">", page.Html);
			page = browser.PostBack(page, "listCounters", "", Values("listCategory", "Processor", "listCounters", "% Processor Time", "listCounterInstances", null));
			Assert.Contains("<option value=\"_Total\">", page.Html);
			page = browser.PostBack(page, "listCounterInstances", "", Values("listCategory", "Processor", "listCounters", "% Processor Time", "listCounterInstances", "_Total"));
			// Once category, counter and instance are all chosen, the page must print the path and
			// a numeric reading.
			Assert.Matches("Processor -> % Processor Time -> _Total = [0-9.]+", page.Html);
		}

		[Fact]
		public void PagesWithoutAJobOpenFromTheMenu()
		{
			Browser browser = Admin();
			string menu = browser.Get("include/NavType.aspx").Html;
			// Each pair is a page path and a text that the page must contain.
			string[][] pages =
			{
				new[] { "Config/index.aspx", "系统设置" }, new[] { "Help/about.aspx", "关于" },
				new[] { "Tools/Asport.aspx", "机场查询" }, new[] { "Tools/Calendar.aspx", "万年历" },
				new[] { "Tools/Editor.aspx", "Melvovex_StarCRM_Info" }, new[] { "Storehouse/Storehouse.aspx", "仓库管理" },
				new[] { "Storehouse/Storein.aspx", "入库管理" }, new[] { "Storehouse/Storeout.aspx", "出库管理" },
			};
			foreach (string[] p in pages)
			{
				// The menu links to each page with a path relative to the include folder.
				Assert.Contains("\"../" + p[0] + "\"", menu);
				Page page = browser.Get(p[0]);
				Assert.Equal(System.Net.HttpStatusCode.OK, page.Status);
				Assert.Contains(p[1], page.Html);
			}
			Assert.Contains("员工分析", browser.Get("include/AnalyseEmployee.aspx").Html);
			Assert.Contains("图片库", browser.Get("include/ftb_imagegallery.aspx").Html);
			// The settings index must link to the backup page.
			Assert.Contains("href=\"Backup.aspx\"", browser.Get("Config/index.aspx").Html);
		}

		[Fact]
		public void ContactListExportsToWord()
		{
			site.AddEmployee("导出员", "pw", "客户", "管理员", "导出部");
			// The page size of 1000 puts both contacts on one page of the list.
			site.Sql("update Melvovex_StarCRM_Employee set PageSizeB=1000 where Melvovex_StarCRM_Name='导出员';"
				+ "insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Department, Melvovex_StarCRM_IsPublic, DeleteFlag) values ('导出联系人甲','导出部','N','N'), ('导出联系人乙','导出部','N','N')");
			Browser browser = new Browser(site);
			browser.Login("导出员", "pw");
			// The list page is opened first in the same session, and the export requested
			// afterwards must carry both of its rows.
			Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("Crm/Linkman.aspx").Status);
			Page word = browser.Get("include/exportWord.aspx");
			Assert.Equal("application/vnd.ms-word", word.ContentType);
			Assert.Contains("MyDoc.doc", word.Disposition);
			Assert.Contains("导出联系人甲", word.Html);
			Assert.Contains("导出联系人乙", word.Html);
		}

		[Fact]
		public void CitySearchPagesThroughItsOwnResult()
		{
			Browser browser = Admin();
			// A search with AreaCoding 0 returns enough cities to need more than one page of the
			// grid.
			Page found = browser.Submit(browser.Get("Tools/CitySearch.aspx"), "Button1", Values("AreaCoding", "0"));
			// Takes the first postback target in the HTML that belongs to the grid (with
			// HTML-encoded quotes) and posts it back, as a click on that pager link would.
			Page next = browser.PostBack(found, Regex.Match(found.Html, "__doPostBack\\(&#39;(DataGrid1\\$[^&]*)&#39;").Groups[1].Value);
			Assert.Equal(10, FirstCells(next, "DataGrid1").Count);
			// The second page must show ten rows, and none of them may repeat a row from the first
			// page.
			Assert.Empty(FirstCells(found, "DataGrid1").Intersect(FirstCells(next, "DataGrid1")));
		}
	}
}
