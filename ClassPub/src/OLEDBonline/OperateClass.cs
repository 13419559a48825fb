/*
 * Builds, without running it, the SQL that records one operator action in OperateLog, stamped with
 * the department and operator codes given at construction.
 */
using System;

namespace ClassPub.OLEDBonline
{
	public class OperateClass
	{
		private string m_OperatorCode;
		private string m_OperatorDepartMentCode;

		public OperateClass(string OperatorDepartMentCode, string OperatorCode)
		{
			m_OperatorCode=OperatorCode;
			m_OperatorDepartMentCode = OperatorDepartMentCode;
		}

		/// <summary>
		/// Doubles single quotes so each value stays inside its SQL string literal; null becomes an
		/// empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			if (value == null)
			{
				return "";
			}
			return value.Replace("'", "''");
		}
		
		//取得操作記錄的寫入語法
		public string GetOperationLogSql(string Operating, string OperateObject)
		{
			string SQL;
			SQL = "INSERT INTO OperateLog "+
				"(DepartMentCode,Operator,Operatetime,OPerating,OperateObject)"+
				"VALUES( '"+
					SqlText(m_OperatorDepartMentCode) + "','" +
					SqlText(m_OperatorCode)  +"','" +
					System.DateTime.Now  +"','" +
					SqlText(Operating) +"','" +
					SqlText(OperateObject) +"')";
			return SQL;
		}
	}
}
