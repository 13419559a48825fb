/*
 * Bundles one data request: SQL text, the table name for a returned DataSet, which DataAccessType
 * result is wanted, and an object to carry that result.
 */
using System.Data.OleDb;

namespace ClassPub
{
	public struct StrStruct
	{
		public string m_SqlStr;
		public string m_TableName;
		public DataAccessType m_Type;
		public object m_ReturnObj;

		/// <param name="SlqStr">SQL的語法字串</param>
		/// <param name="TableName">傳回DataSet名稱</param>
		/// <param name="ReturnType">傳回值類別</param>
		/// <param name="ReturnObj">傳回值型別物件</param>
		public StrStruct(string SlqStr,string TableName,DataAccessType ReturnType,object ReturnObj)
		{
			m_SqlStr=SlqStr;
			m_TableName=TableName;
			m_Type=ReturnType;
			m_ReturnObj=ReturnObj;
		}
	}

	public enum DataAccessType
	{
		ReturnDataSet,
		ReturnDataReader,
		ReturnValue,
		ReturnEmpty
	}
}
