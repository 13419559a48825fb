/*
 * Writes error records to the ErrLog table and reads them back newest first. Each insert is built
 * as SQL text and run through the OperationClass instance that every ErrLog creates for itself.
 */
using System;
using System.Data;

namespace ClassPub.OLEDBonline
{
	public class ErrLog
	{
		private float m_num;
		private string m_err;
		ShareFunction fun = new ShareFunction();
		OperationClass oper = new OperationClass(true,true,false);

		public ErrLog()
		{
		}

		public ErrLog(float num,string err)
		{
			m_num = num;
			m_err = err;
		}

		private static string SqlText(string value)
		{
			if (value == null)
			{
				return "";
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Text columns have their quotes doubled by SqlText, while the error number goes through
		/// GetValueConvert with "N", so 0 is stored as SQL null and 5 as 5.
		/// </summary>
		private string CreateSql(string Address,string Operate)
		{
			System.Text.StringBuilder reStrBld = new System.Text.StringBuilder("");
			reStrBld.Append("insert into ErrLog (ErrTime,Operator,ErrDescrition,ErrNumber,ErrPosition) values ");
			reStrBld.Append("(");
			reStrBld.Append("'" + DateTime.Now.ToString() + "',");
			reStrBld.Append("'" + SqlText(Operate) + "',");
			reStrBld.Append("'" + SqlText(m_err) + "',");
			reStrBld.Append(fun.GetValueConvert(m_num,"N") + ",");
			reStrBld.Append("'" + SqlText(Address) + "')");
			return reStrBld.ToString();
		}

		public void WriteLog(string Add,string Op)
		{
			string sql = CreateSql(Add,Op);
			oper.ExcuteSql(sql);
		}

		public DataSet GetLogList()
		{
			return oper.GetDataSet("select * from ErrLog order by ErrTime Desc");
		}
	}
}
