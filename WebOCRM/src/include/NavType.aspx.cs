/*
 * Sends the request to one of three navigation pages according to the session's "NavType" value,
 * and clears that value when it matches none of them; the handler is attached during OnInit.
 */
namespace WebOCRM.include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		NavType 的摘要说明。
	/// </summary>
	public class NavType : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Convert.ToString(Session["NavType"])=="tree")
			{
				Response.Redirect("nav.aspx");
			}
			if (Convert.ToString(Session["NavType"])=="menu")
			{
				Response.Redirect("navmenu.aspx");
			}
			if (Convert.ToString(Session["NavType"])=="menu1")
			{
				Response.Redirect("navmenu1.aspx");
			}
			// Reached only when no redirect happened, because Response.Redirect(url) ends the
			// current request.
			Session["NavType"]=null;
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{   
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
