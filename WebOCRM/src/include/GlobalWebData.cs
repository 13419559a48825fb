namespace WebOCRM.include
{
	using System.Data;
	using System.Web;
	using System.Web.SessionState;

	/// <summary>
	/// 全局数据：checks on the comma-separated right and role lists kept in Session.
	/// </summary>
	public class GlobalWebData
	{
		/// <summary>True when Item is one of the comma-separated entries of List.</summary>
		public static bool IsIn(string List, string Item)
		{
			foreach (string entry in List.Split(','))
			{
				if (entry.Trim() == Item)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 库中编号为 Id 的记录，没有时为 null。编辑页提交时据此在服务器端核对权限：按钮的禁用和
		/// 只读的编号框只在浏览器里有效，送回的表单可以改动。
		/// </summary>
		public static DataRow StoredRecord(string Table, string Id)
		{
			DataTable found = new ADOHelper().ExecuteGet("select * from " + Table + " where Melvovex_StarCRM_Id=?", Id).Tables[0];
			return found.Rows.Count == 0 ? null : found.Rows[0];
		}

		/// <summary>
		/// 申请类记录（外出、请假、用款、报销）能否修改或复制，按库中的记录核对，规则与编辑页加载时
		/// 启用按钮的相同：本人或管理员，同一部门，尚未批准。
		/// </summary>
		public static bool CanChangeRequest(string Table, string Id)
		{
			HttpSessionState session = HttpContext.Current.Session;
			DataRow stored = StoredRecord(Table, Id);
			return stored != null
				&& (stored["Melvovex_StarCRM_Author"].ToString() == session["Name"].ToString() || IsIn(session["RoleCode"].ToString(), "管理员"))
				&& stored["Melvovex_StarCRM_Department"].ToString() == session["Department"].ToString()
				&& stored["Melvovex_StarCRM_IsChecked"].ToString() != "Y";
		}
	}
}
