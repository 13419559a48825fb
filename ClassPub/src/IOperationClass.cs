/*
 * Contract for a disposable data-access object that opens and closes its connection and returns
 * queries as DataSets.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace ClassPub 
{
	public interface IOperationClass:IDisposable
	{
		void Dispose();
		void Dispose(bool disposing);
		DataSet GetDataSet(string SqlStr);
		void CloseCon();
		void OpenCon();
	}
}
