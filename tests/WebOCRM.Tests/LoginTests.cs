/*
 * Exercises login and the navigation menu against the shared site fixture. The administrator lands
 * on the main frame, sees every gated menu section and is marked online in the employee table. A
 * wrong password or a blank name stays on the login page with its error. A limited employee's
 * rights decide which sections NavType shows and which menu page it leads to.
 */
using System.Collections.Generic;
using Xunit;

namespace WebOCRM.Tests
{
	[Collection("Site")]
	public class LoginTests
	{
		private readonly SiteFixture site;

		public LoginTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void AdministratorLogsInAndSeesEveryGatedSection()
		{
			Browser browser = new Browser(site);
			Page main = browser.Login("admin", "admin");
			Assert.EndsWith("/Main.htm", main.Url.AbsolutePath);
			Assert.Contains("include/NavType.aspx", main.Html);
			// NavType is fetched on its own because the main page only refers to it. The redirect
			// target is compared in lower case, so its casing does not matter.
			Page menu = browser.Get("include/NavType.aspx");
			Assert.EndsWith("/navmenu.aspx", menu.Url.AbsolutePath.ToLowerInvariant());
			foreach (string section in new[] { "客户", "人事", "办公", "网站", "库存", "销售", "系统管理员" })
			{
				Assert.Contains("alt=\"" + section + "\"", menu.Html);
			}
			Assert.Equal("Y", site.Sql("select IsOnline from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name='admin'"));
		}

		[Fact]
		public void WrongPasswordOrEmptyNameStaysOnTheLoginPage()
		{
			foreach (string[] login in new[] { new[] { "admin", "wrong" }, new[] { "", "admin" } })
			{
				Page page = new Browser(site).Login(login[0], login[1]);
				Assert.EndsWith("/Login.aspx", page.Url.AbsolutePath);
				Assert.Contains("用户名或密码错误", page.Html);
			}
		}

		[Fact]
		public void MenuShowsOnlyTheSectionsOfTheRights()
		{
			site.AddEmployee("客户员", "pw", "客户", "录入员", "销售部");
			Browser browser = new Browser(site);
			browser.Login("客户员", "pw");
			Page menu = browser.Get("include/NavType.aspx");
			Assert.Contains("alt=\"客户\"", menu.Html);
			foreach (string section in new[] { "人事", "办公", "网站", "库存", "销售", "系统管理员" })
			{
				Assert.DoesNotContain("alt=\"" + section + "\"", menu.Html);
			}
		}

		[Fact]
		public void Menu1NavTypeLandsOnNavMenu1()
		{
			// The extra menu1 argument is the only difference from the previous employee setup,
			// and here NavType must land on navmenu1 instead.
			site.AddEmployee("菜单一", "pw", "客户", "录入员", "销售部", "menu1");
			Browser browser = new Browser(site);
			browser.Login("菜单一", "pw");
			Page menu = browser.Get("include/NavType.aspx");
			Assert.EndsWith("/navmenu1.aspx", menu.Url.AbsolutePath.ToLowerInvariant());
			Assert.Contains("alt=\"客户\"", menu.Html);
		}
	}
}
