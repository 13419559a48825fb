/*
 * Gives the tests a running copy of the site: it copies the source tree to a temporary folder,
 * starts the start script there on a free local port and blocks until the login page answers.
 * Tests then reach the same database file through Sql, which pipes statements into the sqlite3
 * command, and AddEmployee builds its insert on top of Sql. Dispose sends SIGTERM to the server,
 * waits for it and removes the copied folder. xUnit makes one instance for the whole "Site"
 * collection, so every test shares the site, its port and its database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WebOCRM.Tests
{
	/// <summary>
	/// Every class marked [Collection("Site")] shares the single SiteFixture, and xUnit runs the
	/// tests of one collection one at a time.
	/// </summary>
	[CollectionDefinition("Site")]
	public class SiteCollection : ICollectionFixture<SiteFixture>
	{
	}

	/// <summary>
	/// Starts the site as the README does (WebOCRM/start.sh), on a free port, serving a fresh
	/// copy of src/ with a database made from the schema, and stops it afterwards.
	/// </summary>
	public class SiteFixture : IDisposable
	{
		/// <summary>
		/// Found once, by walking up from the test binaries to the first folder that contains
		/// WebOCRM.
		/// </summary>
		public static readonly string Repo = FindRepo();
		public readonly string Root;
		public readonly string DbPath;
		public readonly string BaseUrl;
		private readonly Process server;

		public SiteFixture()
		{
			Root = Path.Combine(Path.GetTempPath(), "webocrm-site-" + Guid.NewGuid().ToString("N"));
			CopySite(Path.Combine(Repo, "WebOCRM", "src"), Root);
			DbPath = Path.Combine(Root, "App_Data", "WebOCRM.db");
			int port = FreePort();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			// exec replaces the shell with the script, so the Id of the started process is the
			// script's own, which Dispose then signals; the log goes to Root plus ".log", beside
			// the copy and not inside it.
			ProcessStartInfo start = new ProcessStartInfo("bash", "-c \"exec '" + Path.Combine(Repo, "WebOCRM", "start.sh") + "' > '" + Root + ".log' 2>&1\"");
			start.UseShellExecute = false;
			start.EnvironmentVariables["WEBROOT"] = Root;
			start.EnvironmentVariables["PORT"] = port.ToString();
			server = Process.Start(start);
			WaitForSite();
		}

		/// <summary>Runs SQL on the site's database with the sqlite3 command; gives its output.</summary>
		public string Sql(string sql)
		{
			ProcessStartInfo start = new ProcessStartInfo("sqlite3", "'" + DbPath + "'");
			start.UseShellExecute = false;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.StandardOutputEncoding = System.Text.Encoding.UTF8;
			using (Process p = Process.Start(start))
			{
				using (StreamWriter input = new StreamWriter(p.StandardInput.BaseStream, new System.Text.UTF8Encoding(false)))
				{
					// The 5000 ms busy timeout makes sqlite3 wait for a lock held by the running
					// site instead of failing at once; closing the writer ends the input, so
					// sqlite3 exits.
					input.Write(".timeout 5000\n" + sql + ";\n");
				}
				string output = p.StandardOutput.ReadToEnd();
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0)
				{
					throw new InvalidOperationException("sqlite3: " + error);
				}
				// In sqlite3's default output, columns are joined by '|' and rows by newlines;
				// Trim removes the final newline.
				return output.Trim();
			}
		}

		/// <summary>Adds an employee who can log in with the given rights, role and department.</summary>
		public void AddEmployee(string name, string password, string rightCode, string roleCode, string department, string navType = "menu")
		{
			Sql("insert into Melvovex_StarCRM_Employee (Melvovex_StarCRM_Name,PassWord,RightCode,RoleCode,Melvovex_StarCRM_Department,NavType,PageSizeB,PageSizeS,Css,DeleteFlag,Melvovex_StarCRM_IsPublic) values ('"
				+ name + "','" + password + "','" + rightCode + "','" + roleCode + "','" + department + "','" + navType + "',10,10,'','N','N')");
		}

		public void Dispose()
		{
			Process.Start("kill", "-TERM " + server.Id).WaitForExit();
			// Waits up to 20 seconds for the server to stop before the folder is removed.
			server.WaitForExit(20000);
			try
			{
				// An IOException here is ignored, so the folder may be left behind.
				Directory.Delete(Root, true);
			}
			catch (IOException)
			{
			}
		}

		private void WaitForSite()
		{
			DateTime until = DateTime.Now.AddMinutes(3);
			while (DateTime.Now < until)
			{
				// A server that has already exited cannot come up, so the loop stops and the log
				// is reported.
				if (server.HasExited)
				{
					break;
				}
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + "Login.aspx");
					request.Timeout = 60000;
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					{
						if (response.StatusCode == HttpStatusCode.OK)
						{
							return;
						}
					}
				}
				catch (WebException)
				{
				}
				Thread.Sleep(500);
			}
			string log = File.Exists(Root + ".log") ? File.ReadAllText(Root + ".log") : "";
			throw new InvalidOperationException("The site did not start: " + log);
		}

		private static void CopySite(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				// Database files in the source are skipped, so the copy never starts from a
				// database file found in src.
				if (!file.EndsWith(".db"))
				{
					File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
				}
			}
			foreach (string dir in Directory.GetDirectories(from))
			{
				// Build output folders named obj are not copied.
				if (Path.GetFileName(dir) != "obj")
				{
					CopySite(dir, Path.Combine(to, Path.GetFileName(dir)));
				}
			}
		}

		private static int FreePort()
		{
			// Port 0 makes the system pick an unused port; the listener is stopped at once so that
			// the site can bind to that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static string FindRepo()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "WebOCRM")))
			{
				// TrimEnd is needed because BaseDirectory ends with '/', and GetDirectoryName
				// would otherwise return that same folder.
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return dir;
		}
	}
}
