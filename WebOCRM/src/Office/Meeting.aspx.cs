/*
 * Meeting list: RecordList over Melvovex_StarCRM_Meeting, adding through MeetingEdit.aspx.
 */
namespace WebOCRM.Office
{
	public class Meeting : RecordList
	{
		public Meeting()
			: base("Melvovex_StarCRM_Meeting", "MeetingEdit.aspx")
		{
		}
	}
}
