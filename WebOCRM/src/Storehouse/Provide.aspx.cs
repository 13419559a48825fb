/*
 * Supplier list built on RecordList, whose add button opens ProvideEdit.aspx.
 */
namespace WebOCRM.Storehouse
{
	/// <summary>
	/// 供应商列表：不在回收站中、公开或属于本部门的供应商。
	/// </summary>
	public class Provide : WebOCRM.Office.RecordList
	{
		public Provide()
			: base("Melvovex_StarCRM_Provide", "ProvideEdit.aspx")
		{
		}
	}
}
