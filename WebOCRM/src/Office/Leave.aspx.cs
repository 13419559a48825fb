/*
 * Leave list: RecordList over Melvovex_StarCRM_Leave, adding through LeaveEdit.aspx.
 */
namespace WebOCRM.Office
{
	public class Leave : RecordList
	{
		public Leave()
			: base("Melvovex_StarCRM_Leave", "LeaveEdit.aspx")
		{
		}
	}
}
