/*
 * Rebuilds a SQLite database from the site's schema script once, before the first test of the
 * class, then calls ClassPub's logging, SQL and helper methods directly and checks what they write
 * to the tables or return. The log tests read rows back through OperationClass on the same
 * database, so each assertion depends on rows written earlier in the same test.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using ClassPub;
using ClassPub.OLEDBonline;
using Xunit;

namespace WebOCRM.Tests
{
	/// <summary>
	/// ClassPub's calls that no page makes, straight through OperationClass, the OleDb stand-in and
	/// the schema, on the database that App.config names.
	/// </summary>
	public class ClassPubTests
	{
		/// <summary>
		/// Points DataDirectory at the output directory, deletes any earlier ClassPub.db and loads
		/// WebOCRM.sql into a new one through bash and sqlite3. It waits for that process so no
		/// test starts on a half-built database.
		/// </summary>
		static ClassPubTests()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			AppDomain.CurrentDomain.SetData("DataDirectory", dir);
			string db = Path.Combine(dir, "ClassPub.db");
			File.Delete(db);
			ProcessStartInfo start = new ProcessStartInfo("bash", "-c \"sqlite3 '" + db + "' < '" + Path.Combine(SiteFixture.Repo, "WebOCRM", "src", "App_Data", "WebOCRM.sql") + "'\"");
			start.UseShellExecute = false;
			Process.Start(start).WaitForExit();
		}

		[Fact]
		public void ErrLogWritesAndListsTheErrorNewestFirstAcrossYears()
		{
			// This time is one second before this year began, formatted in the current culture.
			// GetLogList must still list it after the error written below, at index 1.
			string lastYear = new DateTime(DateTime.Now.Year - 1, 12, 31, 23, 59, 59).ToString();
			using (OperationClass oper = new OperationClass(true, true, false))
			{
				oper.ExcuteSql("insert into ErrLog (ErrTime,ErrDescrition) values ('" + lastYear + "','去年的错误')");
			}
			new ErrLog(42, "磁盘已满 'x'").WriteLog("Crm/Client.aspx", "admin");
			DataSet ds = new ErrLog().GetLogList();
			Assert.Equal("去年的错误", ds.Tables[0].Rows[1]["ErrDescrition"].ToString());
			DataRow row = ds.Tables[0].Rows[0];
			Assert.Equal("磁盘已满 'x'", row["ErrDescrition"].ToString());
			Assert.Equal("admin", row["Operator"].ToString());
			Assert.Equal("42", row["ErrNumber"].ToString());
			Assert.Equal("Crm/Client.aspx", row["ErrPosition"].ToString());
		}

		[Fact]
		public void OperationLogSqlInsertsOneRow()
		{
			// The quote in the operator name must come through the generated SQL intact, and the
			// lookup below doubles it to match.
			string sql = new OperateClass("销售部", "O'Brien").GetOperationLogSql("删除", "客户");
			using (OperationClass oper = new OperationClass(true, true, false))
			{
				Assert.Equal(1, oper.ExcuteSql(sql));
				DataRow row = oper.GetDataSet("select * from OperateLog where Operator='O''Brien'").Tables[0].Rows[0];
				Assert.Equal("销售部", row["DepartMentCode"].ToString());
				Assert.Equal("删除", row["OPerating"].ToString());
			}
		}

		[Fact]
		public void GetValueConvertQuotesTextAndNullsEmptyAndZero()
		{
			ShareFunction fun = new ShareFunction();
			Assert.Equal("'O''Brien'", fun.GetValueConvert("O'Brien", "S"));
			Assert.Equal("null", fun.GetValueConvert("", "S"));
			// N gives back a number, here 5 as a double, but 0 gives the text null, as an empty S
			// value does.
			Assert.Equal(5d, fun.GetValueConvert("5", "N"));
			Assert.Equal("null", fun.GetValueConvert(0, "N"));
			Assert.Equal("1", fun.GetValueConvert("true", "B"));
			Assert.Equal("0", fun.GetValueConvert("False", "B"));
		}

		[Fact]
		public void ConvertNullGivesDefaultsForEmptyValues()
		{
			ShareFunction fun = new ShareFunction();
			Assert.Equal(0, fun.ConvertNullInt(""));
			Assert.Equal(12, fun.ConvertNullInt("12"));
			Assert.Equal(DBNull.Value, fun.ConvertNullDate(null));
			Assert.Equal(new DateTime(2026, 3, 1).ToString(), fun.ConvertNullDate("2026-03-01"));
		}

		[Fact]
		public void GetDayInWeekLeadsBackToTheSundayBefore()
		{
			ShareFunction fun = new ShareFunction();
			// Wednesday leads back 3 days, while Sunday gives -7, a whole week, rather than 0.
			Assert.Equal(-3, fun.GetDayInWeek(DayOfWeek.Wednesday));
			Assert.Equal(-7, fun.GetDayInWeek(DayOfWeek.Sunday));
		}

		[Fact]
		public void EncryptIsStableAndHidesItsInput()
		{
			ShareFunction fun = new ShareFunction(true);
			string once = fun.Encrypt("admin123");
			Assert.Equal(once, new ShareFunction(true).Encrypt("admin123"));
			Assert.NotEqual("admin123", once);
			Assert.NotEqual("", once);
		}
	}
}
