/*
 * Soft-deletes one message for the current recipient and returns to the inbox. Page_Load reads the
 * id, DoDelete marks the row "del" only where the session user is its recipient, then the page
 * redirects.
 */
namespace WebOCRM.Message
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

	public class DelMsg : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			string Id =  Request.QueryString["id"] ; //获取消息id
			// Convert.ToInt32 turns a missing id into 0 and throws FormatException on non-numeric
			// text.
			DoDelete(System.Convert.ToInt32(Id));
			Response.Redirect("inbox.aspx");
		}
		//设置消息为废弃状态
		private void DoDelete(int id)
		{
			// The ? is bound to the session user name, so a row addressed to someone else stays
			// unchanged.
			string cmdText = "update Melvovex_StarCRM_Message set Melvovex_StarCRM_Status='del'  where Melvovex_StarCRM_id=" + id + " and Melvovex_StarCRM_To=?";
			ADOHelper ah = new ADOHelper();
			ah.ExecuteUpdate(cmdText, Session["Name"].ToString());
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
