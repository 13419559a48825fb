/*
 * Lists employees flagged online and not deleted who are either public or in the current user's
 * department, grouped by department order. The grid is rebound on every request, including
 * postbacks, so a page change binds twice: once in Page_Load and again in the paging handler with
 * the new index.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebOCRM.include;
namespace WebOCRM.Employee
{
	/// <summary>
	/// WhoOnline 的摘要说明。
	/// </summary>
	public class WhoOnline : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{

	        BindGrid();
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source,System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{ 
			DataGrid1.CurrentPageIndex=e.NewPageIndex;  
			BindGrid();
		}
		private void BindGrid()
		{
			string sql;
		   
				// Single quotes in the department name are doubled inline so it fits the quoted
				// literal.
				sql="select * from Melvovex_StarCRM_Employee where IsOnline='Y' and  DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
		   
			sql=sql+" order by Melvovex_StarCRM_Department ";
			ADOHelper aHelper=new ADOHelper();
			DataSet objDataSet = aHelper.ExecuteGet(sql);
			aHelper.Dispose();
			// Session["PageSizeB"] must be set, or ToString throws before the grid binds.
			DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"].ToString());
			this.DataGrid1.DataSource=objDataSet.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页"; 
		}


	}
}
