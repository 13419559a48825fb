/*
 * Sends the PrintInfo page as an inline Word document named MyDoc.doc.
 */
namespace WebOCRM.include
{
	using System;

	/// <summary>
	///		打印信息（Word）：同 PrintInfo，以 Word 文档发送。
	/// </summary>
	public class PrintInfoWord : PrintInfo
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.ContentType = "application/vnd.ms-word";
			Response.AddHeader("Content-Disposition", "inline; filename=MyDoc.doc");
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// This handler is added before base.OnInit wires PrintInfo's Page_Load, so it runs
			// first: the headers are set, then the grid is bound as usual.
			this.Load += new System.EventHandler(this.Page_Load);
			base.OnInit(e);
		}
		#endregion
	}
}
