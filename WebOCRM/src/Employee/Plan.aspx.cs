/*
 * Fills a paged grid of tasks from BindDbGrid on first load and again on each page change, and the
 * add button opens PlanEdit.aspx in add mode. The page size is read from the session once and the
 * grid keeps it in view state. Lgrid counts only the rows of the first page bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using WebOCRM.include;

namespace WebOCRM.Employee
{
	/// <summary>
	/// 工作任务列表：不在回收站、公开或下达给我或由我下达的任务；带 Client 时只列该客户的任务。
	/// </summary>
	public class Plan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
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

		private void BindDbGrid()
		{
			string client=Request.QueryString["Client"];
			// The session name fills both the To and From tests, then the client fills the
			// optional filter twice. For example, with no Client in the URL the grid lists every
			// public task plus those the user gave or received.
			string sql="select * from Melvovex_StarCRM_Task where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_TO=? or Melvovex_StarCRM_From=?) and (ifnull(?,'')='' or Melvovex_StarCRM_Client=?) order by Melvovex_StarCRM_Id desc";
			DataSet ds=new ADOHelper().ExecuteGet(sql,Session["Name"].ToString(),Session["Name"].ToString(),client,client);
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PlanEdit.aspx?mode=add");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}
	}
}
