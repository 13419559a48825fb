/*
 * Knowledge list: RecordList over Melvovex_StarCRM_Knowledge, adding through KnowledgeEdit.aspx.
 */
namespace WebOCRM.Office
{
	public class Knowledge : RecordList
	{
		public Knowledge()
			: base("Melvovex_StarCRM_Knowledge", "KnowledgeEdit.aspx")
		{
		}
	}
}
