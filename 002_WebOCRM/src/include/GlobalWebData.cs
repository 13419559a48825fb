namespace WebOCRM.include
{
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
	}
}
