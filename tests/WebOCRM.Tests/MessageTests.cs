/*
 * Tests the internal message pages end to end through SiteFixture, whose Sql call hands back the
 * selected columns joined by "|". Each test creates its own logged-in employees and sends through
 * the AddMsg form. It then reads the inbox, message view, reply, trash, sent folder and print
 * pages and checks the stored rows. Row, Id and Send are shared helpers, and every test uses its
 * own titles, so lookups by title find one message. SmtpSink runs a minimal mail server during one
 * test to capture the optional email copy, and disposing it lets the same test see the failure
 * path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

using static WebOCRM.Tests.Browser;

namespace WebOCRM.Tests
{
	[Collection("Site")]
	public class MessageTests
	{
		private readonly SiteFixture site;

		public MessageTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Adds an employee under the given name with the same rights for every caller. It returns
		/// a fresh Browser already logged in as them, so each user keeps a separate session.
		/// </summary>
		private Browser User(string name)
		{
			site.AddEmployee(name, "pw", "人事", "录入员", "销售部");
			Browser browser = new Browser(site);
			browser.Login(name, "pw");
			return browser;
		}

		/// <summary>
		/// Opens a new-message form and presses Button2 with the recipient, title, text and
		/// optional email copy. The returned page is whatever the post produced, success text or
		/// validation errors.
		/// </summary>
		private static Page Send(Browser browser, string to, string title, string info, string email = "")
		{
			Page form = browser.Get("Message/AddMsg.aspx?type=New");
			return browser.Submit(form, "Button2", Values("Melvovex_StarCRM_Employee", to, "Melvovex_StarCRM_Title", title, "Melvovex_StarCRM_Info", info, "Melvovex_StarCRM_Email", email));
		}

		/// <summary>The grid row (tr) that holds the text, or null.</summary>
		private static string Row(Page page, string text)
		{
			// Singleline lets .*? cross line breaks inside a row, and the lazy match ends at the
			// first </tr>. The first row containing the text wins.
			foreach (Match row in Regex.Matches(page.Html, "<tr\\b.*?</tr>", RegexOptions.Singleline))
			{
				if (row.Value.Contains(text))
				{
					return row.Value;
				}
			}
			return null;
		}

		private string Id(string title)
		{
			// Looks a message up by its title; titles are unique within these tests, so one id
			// comes back.
			return site.Sql("select Melvovex_StarCRM_Id from Melvovex_StarCRM_Message where Melvovex_StarCRM_Title='" + title + "'");
		}

		[Fact]
		public void WriteListsUnreadInTheInboxAndReadingMarksItRead()
		{
			Browser a = User("写信甲"), b = User("收信乙");
			string menu = a.Get("include/NavType.aspx").Html;
			Assert.Contains("\"../Message/Inbox.aspx\"", menu);
			Assert.Contains("\"../Message/AddMsg.aspx?type=New\"", menu);
			Page form = a.Get("Message/AddMsg.aspx?type=New");
			Assert.Contains(">写信甲<", form.Html);
			// Only the recipient and a blank title are posted, so validation fails before anything
			// is inserted.
			Page invalid = a.Submit(form, "Button2", Values("Melvovex_StarCRM_Employee", "收信乙", "Melvovex_StarCRM_Title", ""));
			Assert.Contains("DGValidate", invalid.Html);
			Assert.Contains("不能为空", invalid.Html);
			Assert.Equal("0", site.Sql("select count(*) from Melvovex_StarCRM_Message where Melvovex_StarCRM_To='收信乙'"));
			// Posting from the error page rather than a fresh form relies on the recipient typed
			// earlier still being in its fields, since it is not given again here.
			Page sent = a.Submit(invalid, "Button2", Values("Melvovex_StarCRM_Title", "周会通知", "Melvovex_StarCRM_Info", "周五下午开会", "Melvovex_StarCRM_Type", "重要"));
			Assert.Contains("内部信息发送成功", sent.Html);
			// A new message is stored with sender, recipient, the chosen type, unread flag N and
			// status act.
			Assert.Equal("写信甲|收信乙|重要|N|act", site.Sql("select Melvovex_StarCRM_From,Melvovex_StarCRM_To,Melvovex_StarCRM_Type,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Status from Melvovex_StarCRM_Message where Melvovex_StarCRM_Title='周会通知'"));

			string id = Id("周会通知");
			Page inbox = b.Get("Message/Inbox.aspx");
			string row = Row(inbox, "周会通知");
			Assert.Contains("写信甲", row);
			// The unread flag shows as a bare N cell until the recipient opens the message.
			Assert.Contains(">N<", row);
			Assert.Contains("Info.aspx?id=" + id, row);
			Assert.Contains("DelMsg.aspx?id=" + id, row);

			Page info = b.Get("Message/Info.aspx?id=" + id);
			Assert.Contains(">写信甲<", info.Html);
			Assert.Contains(">周会通知<", info.Html);
			Assert.Contains("周五下午开会", info.Html);
			// Opening Info.aspx is what marks the message read: IsChecked becomes Y and Readtime
			// gets a value.
			string[] read = site.Sql("select Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Readtime from Melvovex_StarCRM_Message where Melvovex_StarCRM_Id=" + id).Split('|');
			Assert.Equal("Y", read[0]);
			Assert.NotEqual("", read[1]);
			Assert.Contains(">Y<", Row(b.Get("Message/Inbox.aspx"), "周会通知"));
		}

		[Fact]
		public void ReplyFromInfoGoesBackToTheSenderWithTheReplierAsSender()
		{
			Browser a = User("问者丙"), b = User("答者丁");
			Send(a, "答者丁", "报价问题", "请确认报价");
			Page info = b.Get("Message/Info.aspx?id=" + Id("报价问题"));
			// Button2 on the message view is the reply button. It is expected to move to AddMsg
			// with the recipient and title filled from the original.
			Page reply = b.Submit(info, "Button2");
			Assert.Contains("AddMsg.aspx", reply.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
			Dictionary<string, string> fields = reply.Fields();
			Assert.Equal("问者丙", fields["Melvovex_StarCRM_Employee"]);
			Assert.Equal("Re: 报价问题", fields["Melvovex_StarCRM_Title"]);
			Assert.Contains(">答者丁<", reply.Html);
			// Only the text is added, so the recipient and the Re: title must come from the
			// prefilled reply form.
			Assert.Contains("内部信息发送成功", b.Submit(reply, "Button2", Values("Melvovex_StarCRM_Info", "已确认")).Html);
			Assert.Equal("答者丁|问者丙", site.Sql("select Melvovex_StarCRM_From,Melvovex_StarCRM_To from Melvovex_StarCRM_Message where Melvovex_StarCRM_Title='Re: 报价问题'"));

			Assert.Contains("答者丁", Row(a.Get("Message/Inbox.aspx"), "Re: 报价问题"));
			Page inbox = b.Get("Message/Inbox.aspx");
			// The reply must not appear among the replier's received messages. It shows only in
			// the sent folder, opened by the inbox's Button2, which carries no delete links.
			Assert.Null(Row(inbox, "Re: 报价问题"));
			Page sentFolder = b.Submit(inbox, "Button2");
			string row = Row(sentFolder, "Re: 报价问题");
			Assert.Contains("问者丙", row);
			Assert.DoesNotContain("DelMsg.aspx", sentFolder.Html);
		}

		[Fact]
		public void DeleteMovesTheMessageFromTheInboxToTheTrash()
		{
			Browser a = User("删信戊"), b = User("删信己");
			Send(a, "删信己", "过期通知", "可删除");
			Send(a, "删信己", "保留通知", "保留");
			string id = Id("过期通知");
			Page inbox = b.Get("Message/DelMsg.aspx?id=" + id);
			Assert.EndsWith("/inbox.aspx", inbox.Url.AbsolutePath.ToLowerInvariant());
			// Deleting sets the status to del instead of removing the row, which is why the
			// message can still show up in the trash.
			Assert.Equal("del", site.Sql("select Melvovex_StarCRM_Status from Melvovex_StarCRM_Message where Melvovex_StarCRM_Id=" + id));
			Assert.Null(Row(inbox, "过期通知"));
			Assert.NotNull(Row(inbox, "保留通知"));
			// Button3 opens the trash and Button1 goes back to received messages; only the
			// received view offers DelMsg links.
			Page trash = b.Submit(inbox, "Button3");
			Assert.NotNull(Row(trash, "过期通知"));
			Assert.Null(Row(trash, "保留通知"));
			Assert.DoesNotContain("DelMsg.aspx", trash.Html);
			Page received = b.Submit(trash, "Button1");
			Assert.NotNull(Row(received, "保留通知"));
			Assert.Contains("DelMsg.aspx", received.Html);
		}

		[Fact]
		public void InboxPagesPastOnePage()
		{
			Browser b = User("分页庚");
			// Twelve messages go straight into the table. The two-digit suffix keeps one title
			// from being found inside another, since an unpadded 分页1 would also be found in 分页10
			// to 分页12. The asserts expect ten rows a page, latest inserted first: page one holds
			// 12 down to 03, and page two holds 02 and 01.
			for (int i = 1; i <= 12; i++)
			{
				site.Sql("insert into Melvovex_StarCRM_Message (Melvovex_StarCRM_From,Melvovex_StarCRM_To,Melvovex_StarCRM_Title,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Status) values ('admin','分页庚','分页" + i.ToString("00") + "','N','act')");
			}
			Page first = b.Get("Message/Inbox.aspx");
			Assert.NotNull(Row(first, "分页12"));
			Assert.NotNull(Row(first, "分页03"));
			Assert.Null(Row(first, "分页02"));
			// Picks the postback target of the pager link labelled 2; the quotes around it appear
			// HTML-encoded as &#39; in the page.
			string target = Regex.Match(first.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">2</a>").Groups[1].Value;
			Page second = b.PostBack(first, target);
			Assert.NotNull(Row(second, "分页02"));
			Assert.NotNull(Row(second, "分页01"));
			Assert.Null(Row(second, "分页03"));
		}

		[Fact]
		public void PrintFromInfoShowsTheMessageUnderItsTitle()
		{
			Browser a = User("打印辛"), b = User("打印壬");
			Send(a, "打印壬", "打印标题", "打印内容");
			Page info = b.Get("Message/Info.aspx?id=" + Id("打印标题"));
			Page print = b.Submit(info, "Button3");
			Assert.EndsWith("/include/PrintInfo.aspx", print.Url.AbsolutePath);
			Assert.Contains(">在线消息<", print.Html);
			foreach (string text in new[] { "发信人", "打印辛", "收信人", "打印壬", "消息标题", "打印标题", "内容", "打印内容" })
			{
				Assert.Contains(text, print.Html);
			}
		}

		[Fact]
		public void EmailCopyGoesToTheSmtpHostAndAFailureStillStoresTheMessage()
		{
			Browser a = User("邮件癸");
			site.AddEmployee("邮件子", "pw", "人事", "录入员", "销售部");
			// The to query parameter fills in the recipient field of the new-message form.
			Page form = a.Get("Message/AddMsg.aspx?to=邮件子");
			Assert.Equal("邮件子", form.Fields()["Melvovex_StarCRM_Employee"]);
			// The sink must already be listening when the form is submitted, because the email
			// copy is sent while the site handles that post.
			using (SmtpSink sink = new SmtpSink())
			{
				Page sent = a.Submit(form, "Button2", Values("Melvovex_StarCRM_Title", "Mail copy", "Melvovex_StarCRM_Info", "Hello sink", "Melvovex_StarCRM_Email", "zi@example.com"));
				Assert.Contains("内部信息发送成功", sent.Html);
				Assert.DoesNotContain("外部Email发送失败", sent.Html);
				string mail = Assert.Single(sink.Mails);
				Assert.Contains("RCPT TO: <zi@example.com>", mail);
				Assert.Contains("MAIL FROM: <crm@mail.example>", mail);
				Assert.Contains("Subject: Mail copy", mail);
				Assert.Contains("Hello sink", mail);
			}
			// The sink is disposed by now, so nothing listens on port 25 and the email copy fails.
			// The message row must still be stored with its email address.
			Page failed = Send(a, "邮件子", "Mail down", "No sink", "zi@example.com");
			Assert.Contains("外部Email发送失败", failed.Html);
			Assert.Equal("zi@example.com", site.Sql("select Melvovex_StarCRM_Email from Melvovex_StarCRM_Message where Melvovex_StarCRM_Title='Mail down'"));
		}

		/// <summary>
		/// Just enough SMTP on 127.0.0.1:25 (the host Web.config names, the port System.Web.Mail
		/// uses) to take mail: records each mail's commands and data.
		/// </summary>
		private sealed class SmtpSink : IDisposable
		{
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
			/// <summary>
			/// Filled from the listener thread, one string per mail holding every command line and
			/// the body lines.
			/// </summary>
			public readonly List<string> Mails = new List<string>();

			public SmtpSink()
			{
				listener.Start();
				Thread thread = new Thread(Serve);
				// A background thread means a blocked accept cannot keep the test process alive.
				thread.IsBackground = true;
				thread.Start();
			}

			private void Serve()
			{
				// Stopping the listener in Dispose makes the blocked accept throw, which ends this
				// loop. Both exceptions are swallowed as the normal way out.
				try
				{
					while (true)
					{
						// Clients are served one at a time on this thread.
						using (TcpClient client = listener.AcceptTcpClient())
						{
							Talk(client.GetStream());
						}
					}
				}
				catch (SocketException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
			}

			/// <summary>
			/// Runs one SMTP session. Every command line before DATA is recorded and answered 250.
			/// DATA switches to copying body lines until a lone dot, which files the mail and
			/// answers 250 queued. QUIT answers 221 and ends the session. For example, HELO, MAIL
			/// FROM, RCPT TO, DATA, two body lines, a dot and QUIT yield one entry holding the four
			/// commands and the two lines.
			/// </summary>
			private void Talk(NetworkStream stream)
			{
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				// UTF8Encoding(false) writes no byte order mark, so the 220 greeting is the first
				// thing the client reads.
				StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
				writer.AutoFlush = true;
				// SMTP replies must end in CRLF.
				writer.NewLine = "\r\n";
				writer.WriteLine("220 sink");
				StringBuilder mail = new StringBuilder();
				bool data = false;
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					// Commands are matched in upper case so the client's casing does not matter.
					string verb = line.ToUpperInvariant();
					if (data && line != ".")
					{
						mail.AppendLine(line);
					}
					else if (data)
					{
						data = false;
						// Locked because the list is written here on the listener thread.
						lock (Mails)
						{
							Mails.Add(mail.ToString());
						}
						writer.WriteLine("250 queued");
					}
					else
					{
						mail.AppendLine(line);
						data = verb.StartsWith("DATA");
						writer.WriteLine(data ? "354 go on" : verb.StartsWith("QUIT") ? "221 bye" : "250 ok");
						if (verb.StartsWith("QUIT"))
						{
							return;
						}
					}
				}
			}

			public void Dispose()
			{
				listener.Stop();
			}
		}

		[Fact]
		public void FolderButtonsStartAtTheFirstPageAndTheSentFolderHasNoDeleteWhenReopened()
		{
			Browser b = User("翻页癸");
			for (int i = 1; i <= 12; i++)
			{
				site.Sql("insert into Melvovex_StarCRM_Message (Melvovex_StarCRM_From,Melvovex_StarCRM_To,Melvovex_StarCRM_Title,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Status) values ('admin','翻页癸','翻页" + i + "','N','act')");
			}
			Send(b, "admin", "已发癸", "内容");
			Page first = b.Get("Message/Inbox.aspx");
			// Moving to page two first means the sent folder's single message is visible only if
			// switching folders starts again at page one.
			Page second = b.PostBack(first, Regex.Match(first.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">2</a>").Groups[1].Value);
			Assert.NotNull(Row(b.Submit(second, "Button2"), "已发癸"));
			// A plain GET after choosing the sent folder is expected to show no delete links, even
			// though twelve received messages would carry them. So the page reopens on the sent
			// folder.
			Assert.DoesNotContain("DelMsg.aspx", b.Get("Message/Inbox.aspx").Html);
		}

		[Fact]
		public void ReplyKeepsATitleWithAmpersandAndHash()
		{
			Browser a = User("问者甲"), b = User("答者甲");
			// & and # are both special in a query string, and the reply title must still come back
			// whole.
			Send(a, "答者甲", "Q&A #1", "问题");
			Page reply = b.Submit(b.Get("Message/Info.aspx?id=" + Id("Q&A #1")), "Button2");
			Assert.Equal("Re: Q&A #1", reply.Fields()["Melvovex_StarCRM_Title"]);
		}

		[Fact]
		public void TitleAndTextWithMarkupAreShownAsTextAndRepliedAsTyped()
		{
			Browser a = User("标记甲"), b = User("标记乙");
			// Markup in the title and text must be HTML-encoded in the inbox, view and print
			// pages, while the reply form keeps the raw typed title.
			Send(a, "标记乙", "价格<100元", "单价<i>2</i>");
			Assert.Contains("价格&lt;100元", Row(b.Get("Message/Inbox.aspx"), "价格"));
			Page info = b.Get("Message/Info.aspx?id=" + Id("价格<100元"));
			Assert.Contains(">价格&lt;100元<", info.Html);
			Page print = b.Submit(info, "Button3");
			Assert.Contains("价格&lt;100元", print.Html);
			Assert.Contains("单价&lt;i&gt;2&lt;/i&gt;", print.Html);
			Assert.Equal("Re: 价格<100元", b.Submit(info, "Button2").Fields()["Melvovex_StarCRM_Title"]);
		}
	}
}
