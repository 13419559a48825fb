/*
 * Shows departments in a paged grid: either every row with DeleteFlag N, or, after a search, rows
 * matching code, name and manager filters. On a page change the handler picks between those two
 * queries by whether all three filter boxes are empty. Requests without Name in the session are
 * redirected before anything else runs. With type=sel in the query string, the grid's first column
 * appears and the manager filter is hidden. Edit columns and the add button appear only for the
 * 系统管理员 right code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using ClassPub.OLEDBonline;
using WebOCRM.include;

namespace WebOCRM.Employee
{
	/// <summary>
	/// Department 的摘要说明。
	/// </summary>
	public class Department : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label1;
		

	
		#region Web 窗体设计器生成的代码
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (this.Session["Name"]==null)
			{
				this.Response.Redirect("../include/nothing.aspx");
			}
			if (!this.IsPostBack)
			{
				this.DataGrid1.PageSize=Convert.ToInt32(this.Session["PageSizeB"]);
				this.DataGrid1.Columns[0].Visible=false;
				this.BindDbGrid();
				Button2.Visible=false;
				DataGrid1.Columns[8].Visible=false;
				DataGrid1.Columns[9].Visible=false;
				if (Request.QueryString["type"]=="sel")
				{
					DataGrid1.Columns[0].Visible=true;
					Label5.Visible=false;
					TextBox3.Visible=false;
				}

				// Column 8 was hidden above for everyone. It becomes visible and is relabelled 编辑,
				// together with column 9 and the add button, only for the 系统管理员 right code, so for
				// other users the 察看 header is set but never shown.
				DataGrid1.Columns[8].HeaderText="察看";
				DataGrid1.Columns[9].Visible=false;
				if (GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
					
					DataGrid1.Columns[8].HeaderText="编辑";
					Button2.Visible=true;
					DataGrid1.Columns[8].Visible=true;
					DataGrid1.Columns[9].Visible=true;
				}

				// Counts only the items bound on the current page. For example, 23 rows at page
				// size 10 report 10 on the first page.
				Lgrid.Text="当前页有"+this.DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+this.DataGrid1.PageSize.ToString()+"条记录/每页";
				
			}
		}
		

		#region Web Form Designer generated code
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DepartmentEdit.aspx?type=new");
		}
		private void FindData(string DepartMentCode,string Name,string Manager)
		{
			// Code is matched exactly, while name and manager are matched by substring; empty or
			// null filters are skipped. This query excludes DeleteFlag Y, whereas BindDbGrid
			// requires N.
			string sql="select * from Melvovex_StarCRM_DepartMent where DeleteFlag!='Y'";
			if (DepartMentCode!=String.Empty&&DepartMentCode!=null)
			{
				sql=sql+" AND DepartMentCode='"+DepartMentCode.Replace("'","''")+"'";
			}
			if (Name!=String.Empty&&Name!=null)
			{
				sql=sql+" AND Name like '%"+Name.Replace("'","''")+"%'";
			}
			if (Manager!=String.Empty&&Manager!=null)
			{
				sql=sql+" AND Manager like '%"+Manager.Replace("'","''")+"%'";
			}
			sql+=" Order by Name ";
			this.Trace.Write("sql",sql);
			DataSet ds1;
			// The using block disposes the connection object. The DataSet is returned before
			// CloseCon, so binding afterwards works from the in-memory table.
			using(OperationClass myconn=new OperationClass(true,true,false))
			{
				ds1=myconn.GetDataSet(sql);
				myconn.CloseCon();
			}
			this.DataGrid1.DataSource=ds1.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A new search resets to page 0, so the index cannot exceed a shorter result.
			this.DataGrid1.CurrentPageIndex=0;
			this.FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}	
		void BindDbGrid()
		{
			string  sql="select * from Melvovex_StarCRM_DepartMent where DeleteFlag='N' Order by Name ";
			DataSet ds1;
			using(OperationClass myconn=new OperationClass(true,true,false))
			{
				ds1=myconn.GetDataSet(sql);
				myconn.CloseCon();
			}
			this.DataGrid1.DataSource=ds1.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
		}
		

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// Empty boxes mean no search, so the plain list is rebound. Any text re-runs FindData
			// with the current box values, which may differ from those of the last Search click.
			if (TextBox1.Text=="" && TextBox2.Text=="" && TextBox3.Text=="")
			{

				BindDbGrid();
			}
			else
			{
				FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);
			}
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void DataGrid1_DataBinding(object sender, System.EventArgs e)
		{

		}

		private void Item_Click(object s, System.Web.UI.WebControls.DataGridCommandEventArgs e)

		{

		}
		
		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
		
		}

		private void DataGrid1_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
		
		}
		#endregion

	}
}
