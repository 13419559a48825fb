/*
 * Fills a paged grid of projects outside the recycle bin, newest ProjectId first, on first load
 * and again on each page change. The add button opens ProjectEdit.aspx?type=new.
 */
namespace WebOCRM.Crm
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;
	using WebOCRM.include;

	/// <summary>
	///		项目与机会列表：回收站以外的项目，可按客户筛选（strClient）。
	/// </summary>
	public class Project : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void BindDbGrid()
		{
			// strClient fills both ?: when it is null or empty, ifnull(?,'')='' is true and every
			// client passes; otherwise only rows of that client are listed.
			string sqlStr="select * from Melvovex_StarCRM_Project where DeleteFlag='N' and (ifnull(?,'')='' or Melvovex_StarCRM_Client=?) order by ProjectId desc";
			string strClient=Request.QueryString["strClient"];
			DataSet myDataSet=new ADOHelper().ExecuteGet(sqlStr,strClient,strClient);
			// The page size is set again on each bind; with no PageSizeB in Session, the ToString
			// call throws.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=myDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				BindDbGrid();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ProjectEdit.aspx?type=new");
		}
	}
}
