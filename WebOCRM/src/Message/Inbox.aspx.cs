/*
 * Lists the current user's messages in a paged grid in one of three views: received active, sent
 * active, or received deleted. Session["Status"] and Session["direct"] hold the view between
 * requests. Each button handler sets them before calling BindDbGrid, which filters on the To or
 * From column by direction and orders the newest first. Info reads the same two keys to pick its
 * default message.
 */
namespace WebOCRM.Message
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

		

	public class Inbox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		public static string id;
		protected System.Web.UI.WebControls.ImageButton Button2;
		protected System.Web.UI.WebControls.ImageButton Button3;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.ImageButton Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The non-short-circuit & checks both keys. Defaults apply only when both are
				// null, so a first visit opens the received active view.
				if (Session["Status"]==null&Session["direct"]==null)
				{
					
					Session["Status"]="act";
					Session["direct"]="to";
				}
				// The page size comes from the session; Convert.ToInt32 turns a missing entry into
				// 0.
				DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeS"]);
				// Column 7 shows only in the received active view, and the button handlers below
				// apply the same rule by hand.
				DataGrid1.Columns[7].Visible=Session["Status"].ToString()=="act" && Session["direct"].ToString()=="to";
				BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());   
			}
		}
		private void BindDbGrid(string name,string Status,string direct)
		{
			string cmdText="";
			// Any direction other than "to" lists the messages the user sent.
			if (direct=="to")
			{
				cmdText = "select * from Melvovex_StarCRM_Message where Melvovex_StarCRM_To='" + SqlText(name) + "'  and Melvovex_StarCRM_Status='" + SqlText(Status) + "' order by Melvovex_StarCRM_Id desc";
			}
			else
			{
				cmdText = "select * from Melvovex_StarCRM_Message where Melvovex_StarCRM_From='" + SqlText(name) + "'  and Melvovex_StarCRM_Status='" + SqlText(Status) + "' order by Melvovex_StarCRM_Id desc";
			}
			ADOHelper ah = new ADOHelper();
			DataSet ds = ah.ExecuteGet(cmdText);
			ah.Dispose();
			DataGrid1.DataSource=ds.Tables[0].DefaultView; 
			DataGrid1.DataBind();
		}

		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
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
			this.Button1.Click += new System.Web.UI.ImageClickEventHandler(this.Button1_Click);
			this.Button2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Button3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.DataGrid1.Columns[7].Visible=false;
			// Resetting to page 0 keeps the page index valid when the new view has fewer pages.
			DataGrid1.CurrentPageIndex=0;
			Session["Status"]="act";
			Session["direct"]="from";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.DataGrid1.Columns[7].Visible=false;
			DataGrid1.CurrentPageIndex=0;
			Session["Status"]="del";
			Session["direct"]="to";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Paging rebinds with the view already held in session, so the current view is kept.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			this.BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

		/// <summary>
		/// Returns to the received active view, which is the same as the first-visit default.
		/// </summary>
		private void Button1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.DataGrid1.Columns[7].Visible=true;
			DataGrid1.CurrentPageIndex=0;
			Session["Status"]="act";
			Session["direct"]="to";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

	}
}
