using System;
using System.Data;
using System.Data.OleDb;

namespace ClassPub.OLEDBonline
{
	/// <summary>
	/// 数据库操作类：one connection, made from DataBaseClass's connection string, opened when a
	/// call needs it. A reader keeps the connection open until CloseCon or Dispose.
	/// </summary>
	public class OperationClass : IOperationClass
	{
		private OleDbConnection m_Con;
		private bool m_AutoOpen;
		private bool m_AutoClose;

		/// <param name="AutoOpen">each call opens the connection when it is closed</param>
		/// <param name="AutoClose">GetDataSet and ExcuteSql close the connection when done</param>
		/// <param name="UseTransaction">no caller asks for a transaction; none is begun</param>
		public OperationClass(bool AutoOpen, bool AutoClose, bool UseTransaction)
		{
			new DataBaseClass();
			m_Con = new OleDbConnection(DataBaseClass.ConStr);
			m_AutoOpen = AutoOpen;
			m_AutoClose = AutoClose;
		}

		public void OpenCon()
		{
			if (m_Con.State == ConnectionState.Closed)
			{
				m_Con.Open();
			}
		}

		public void CloseCon()
		{
			if (m_Con.State != ConnectionState.Closed)
			{
				m_Con.Close();
			}
		}

		public DataSet GetDataSet(string SqlStr)
		{
			if (m_AutoOpen)
			{
				OpenCon();
			}
			try
			{
				DataSet ds = new DataSet();
				new OleDbDataAdapter(new OleDbCommand(SqlStr, m_Con)).Fill(ds);
				return ds;
			}
			finally
			{
				if (m_AutoClose)
				{
					CloseCon();
				}
			}
		}

		public OleDbDataReader GetDataReader(string SqlStr)
		{
			if (m_AutoOpen)
			{
				OpenCon();
			}
			return new OleDbCommand(SqlStr, m_Con).ExecuteReader();
		}

		public int ExcuteSql(string SqlStr)
		{
			if (m_AutoOpen)
			{
				OpenCon();
			}
			try
			{
				return new OleDbCommand(SqlStr, m_Con).ExecuteNonQuery();
			}
			finally
			{
				if (m_AutoClose)
				{
					CloseCon();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseCon();
				m_Con.Dispose();
			}
		}
	}
}
