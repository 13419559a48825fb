/*
 * Training list: RecordList over Melvovex_StarCRM_ChairTalk, adding through TrainEdit.aspx.
 */
namespace WebOCRM.Office
{
	public class Train : RecordList
	{
		public Train()
			: base("Melvovex_StarCRM_ChairTalk", "TrainEdit.aspx")
		{
		}
	}
}
