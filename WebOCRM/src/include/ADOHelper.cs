/*
 * Runs SQL through a single OleDb connection per instance, whose connection string is read once
 * from the app setting "ConnectionString" and cached for every instance. Each Execute method first
 * opens the connection through CheckConnection if it is not already open. ExecuteGet and
 * ExecuteUpdate close it again through Dispose, but ExecuteRead leaves it open for the returned
 * reader. The overloads taking values build their command in Command, binding each value to a
 * positional parameter.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace WebOCRM.include
{
	public class ADOHelper
	{
		public ADOHelper()
		{
			con = new OleDbConnection(WebOCRM.include.ADOHelper.ConnectionString());
		}
		
		public DataSet ExecuteGet(string cmd)
		{
			CheckConnection();
			DataSet ds = new DataSet();
			try
			{
				OleDbCommand myCommand = new OleDbCommand(cmd, con);
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = myCommand;
				adapter.Fill(ds, "recordSet");
			}
			catch (System.Data.SqlClient.SqlException eek)
			{
				throw new Exception("错误的SQL", eek);
			}
			
			// Fill has already copied the rows into the DataSet, so the connection can close here;
			// a later call reopens it through CheckConnection.
			Dispose();
			return ds;
		}
		
		public OleDbDataReader ExecuteRead(string cmd)
		{
			CheckConnection();
			OleDbDataReader reader = null;
			try
			{
				OleDbCommand myCommand = new OleDbCommand(cmd, con);
				// The connection stays open because the reader pulls rows from it; the caller
				// closes it with Dispose once reading ends.
				reader = myCommand.ExecuteReader();
				return reader;
			
			}
			catch (System.Data.SqlClient.SqlException eek)
			{
				throw new Exception("错误的SQL", eek);
			}
		}
		
		public void ExecuteUpdate(string cmd)
		{
			CheckConnection();
			try
			{
				OleDbCommand myCommand = new OleDbCommand(cmd, con);
				myCommand.ExecuteNonQuery();
				
			}
			catch (System.Data.SqlClient.SqlException eek)
			{
				throw new Exception("错误的SQL", eek);
			}
			Dispose();
		}
		
		/// <summary>
		/// 带参数的查询：the command's positional ? parameters take the values in order.
		/// </summary>
		public DataSet ExecuteGet(string cmd, params string[] values)
		{
			CheckConnection();
			DataSet ds = new DataSet();
			new OleDbDataAdapter(Command(cmd, values)).Fill(ds, "recordSet");
			Dispose();
			return ds;
		}

		/// <summary>
		/// 带参数的读取：the command's positional ? parameters take the values in order.
		/// </summary>
		public OleDbDataReader ExecuteRead(string cmd, params string[] values)
		{
			CheckConnection();
			return Command(cmd, values).ExecuteReader();
		}

		/// <summary>
		/// 带参数的更新：the command's positional ? parameters take the values in order.
		/// </summary>
		public void ExecuteUpdate(string cmd, params string[] values)
		{
			CheckConnection();
			Command(cmd, values).ExecuteNonQuery();
			Dispose();
		}

		private OleDbCommand Command(string cmd, string[] values)
		{
			OleDbCommand command = new OleDbCommand(cmd, con);
			foreach (string value in values)
			{
				// Names follow the running count (@0, @1, ...), but OleDb binds ? markers by
				// position, so values must be given in marker order; each is sent as VarChar with
				// size 255.
				command.Parameters.Add("@" + command.Parameters.Count, OleDbType.VarChar, 255).Value = value;
			}
			return command;
		}

		private void CheckConnection()
		{
			
			try
			{
				if (con.State != ConnectionState.Open)
				{
					con.Open();
				}
			}
			catch (System.Data.SqlClient.SqlException eek)
			{
				throw new Exception("无法连接数据库.", eek);
			}
		}
		
		public static string ConnectionString()
		{
			// Read on the first call and shared by all instances; a missing key throws and leaves
			// the cache null, so the next call reads the setting again.
			if (m_ConnectionString == null)
			{
				m_ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
				if (m_ConnectionString == null)
				{
					throw new Exception("无可用数据库连接");
				}
			}
			return m_ConnectionString;
		}
		
		public void Dispose()
		{
			
			try
			{
				if (con.State == ConnectionState.Open)
				{
					con.Close();
				}
			}
			catch (System.Exception eek)
			{
				throw new Exception("连接错误", eek);
			}
		}
		
		private OleDbConnection con;
		private static string m_ConnectionString;
	}
}
