/*
 * On every request, parses StrTime with its quotes stripped and shows it normalized together with
 * its distance from now in whole days, hours and minutes. When the value doesn't parse, it shows a
 * notice instead.
 */
namespace WebOCRM.include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	/// <summary>
	///		时间推算：TimePast.aspx?StrTime='时间'，显示该时间距今多久（或还有多久）。
	/// </summary>
	public class TimePast : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LabTime;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			string strTime = Convert.ToString(Request.QueryString["StrTime"]).Trim().Trim('\'');
			DateTime time;
			if (!DateTime.TryParse(strTime, out time))
			{
				// The text came from the query string, so it is encoded before it is shown.
				LabTime.Text = HttpUtility.HtmlEncode(strTime);
				Msg.Text = "这不是一个有效的时间";
				return;
			}
			LabTime.Text = time.ToString("yyyy-MM-dd HH:mm:ss");
			TimeSpan span = DateTime.Now - time;
			string word = "距今已过";
			// A future time gives a negative span, which is flipped so the parts print as positive
			// numbers. For example, a time 90 minutes ahead shows 距今还有 0 天 1 小时 30 分钟.
			if (span < TimeSpan.Zero)
			{
				span = span.Negate();
				word = "距今还有";
			}
			Msg.Text = word + " " + span.Days + " 天 " + span.Hours + " 小时 " + span.Minutes + " 分钟";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
