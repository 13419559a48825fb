/*
 * Shows the Melvovex_StarCRM_OutSide records in a paged grid, limited to rows that are public or
 * belong to the session's department. Every refresh goes through BindDbGrid, which rebuilds the
 * query from the five filter textboxes and the dropdown. Search, paging and delete therefore share
 * whatever filter state those controls carry across postbacks. The admin role enables delete and
 * grid column 6, and the read-only role disables adding. Deleting sets DeleteFlag to 'Y' for each
 * checked row on the current page and then rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class OutSide : System.Web.UI.Page
	{
	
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);	
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);	
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);	
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
		/// <summary>
		/// Builds and runs the listing query, then binds it. Every value concatenated into the SQL
		/// goes through SqlText. Session["Department"] and Session["PageSizeB"] must be set,
		/// because ToString on a missing session value throws.
		/// </summary>
		private void BindDbGrid(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Info)
		{
			// Dropdown index 0 lists rows with DeleteFlag 'N'. Any other index lists the 'Y' rows,
			// which is the recycle-bin view.
			string sqlselect=DropDownList1.SelectedIndex==0?"select * from Melvovex_StarCRM_OutSide where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"' )":"select * from Melvovex_StarCRM_OutSide where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"' )";
			// The & operator evaluates both comparisons, and no exception occurs for null. An
			// empty or null filter adds no condition, so with all five empty only the base query
			// runs.
			if (Melvovex_StarCRM_Title!=string.Empty&Melvovex_StarCRM_Title!=null)
			{
				sqlselect=sqlselect+" AND Melvovex_StarCRM_Title like '%"+SqlText(Melvovex_StarCRM_Title)+"%'";
			}
			if (Melvovex_StarCRM_Author!=string.Empty&Melvovex_StarCRM_Author!=null )
			{
				sqlselect=sqlselect+" AND Melvovex_StarCRM_Author like '%"+SqlText(Melvovex_StarCRM_Author)+"%'";
			}
			if (Melvovex_StarCRM_Department!=string.Empty &Melvovex_StarCRM_Department!=null )
			{
				sqlselect=sqlselect+" AND Melvovex_StarCRM_Department like '%"+SqlText(Melvovex_StarCRM_Department)+"%'";
			}
			if (Melvovex_StarCRM_Time!=string.Empty &Melvovex_StarCRM_Time!=null )
			{
				sqlselect=sqlselect+" AND Melvovex_StarCRM_Time like '%"+SqlText(Melvovex_StarCRM_Time)+"%'";
			}
			if (Melvovex_StarCRM_Info!=string.Empty &Melvovex_StarCRM_Info!=null )
			{
				sqlselect=sqlselect+" AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'";
			}
			// Newest records come first, assuming ids grow with each insert.
			sqlselect+=" order by Melvovex_StarCRM_Id desc";

			// ExecuteGet returns a DataSet, which holds its rows independently of the connection,
			// so the helper can be disposed before binding.
			WebOCRM.include.ADOHelper ado=new WebOCRM.include.ADOHelper();
			DataSet ds=ado.ExecuteGet(sqlselect);
			ado.Dispose();
			// The page index is then clamped to the last page. For example, with 25 rows, page
			// size 10 and current page 3, 30>=25 sets the index to 24/10 = 2.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// 删除、查询后页数变少时，停在最后一页
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource = ds.Tables[0].DefaultView;
			DataGrid1.DataBind();	
		}

		protected TextBox Melvovex_StarCRM_Title;
		protected TextBox Melvovex_StarCRM_Author;
		protected TextBox Melvovex_StarCRM_Department;
		protected Label Lgrid;
		protected DataGrid DataGrid1;
		protected TextBox Melvovex_StarCRM_Info;
		private void Page_Load(object sender, System.EventArgs e)
		{
			//绑定删除按钮提示
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}"; 
			
			if (!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(this.Melvovex_StarCRM_Title.Text,this.Melvovex_StarCRM_Author.Text,this.Melvovex_StarCRM_Time.Text,this.Melvovex_StarCRM_Department.Text,this.Melvovex_StarCRM_Info.Text);
				// Shows the row count of the current page only, not the total.
				Lgrid.Text="当前页有"+DataGrid1.Items.Count+"条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";
				
				// Pre-ticks the delete checkbox of each row whose TextBox1 AccessKey is "Y".
				for (int i=0;i<DataGrid1.Items.Count;i++)
				{
					System.Web.UI.WebControls.CheckBox CbDelete=(System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					System.Web.UI.WebControls.TextBox txtDeleteFlag=(System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if (txtDeleteFlag.AccessKey =="Y")
					{
						CbDelete.Checked=true;
					}

				}
				// Delete is off by default and column 6 is hidden. Only the admin branch below
				// turns them back on.
				BtnDelete.Enabled=false;
				DataGrid1.Columns[6].Visible=false;
				//权限
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled=true;
					DataGrid1.Columns[6].Visible=true;
				}
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					ImBtAdd.Enabled=false;
				}

			}
			
		}

		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected Button Button1;
		
		private void Button1_Click(object sender,System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			// A new search restarts at the first page.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(this.Melvovex_StarCRM_Title.Text,this.Melvovex_StarCRM_Author.Text,this.Melvovex_StarCRM_Time.Text,this.Melvovex_StarCRM_Department.Text,this.Melvovex_StarCRM_Info.Text);
		}

		protected Button Button2;
		protected Panel Panel1;
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
			// The button text follows the panel state, so it always offers the opposite action.
			Button2.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		protected TextBox Melvovex_StarCRM_Time;
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OutSideEdit.aspx?mode=add");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index is set before rebinding. BindDbGrid may still clamp it if the row
			// count shrank.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid(this.Melvovex_StarCRM_Title.Text,this.Melvovex_StarCRM_Author.Text,this.Melvovex_StarCRM_Time.Text,this.Melvovex_StarCRM_Department.Text,this.Melvovex_StarCRM_Info.Text);
		}

		protected Button ImBtAdd;
		protected Button BtnDelete;
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			// Only rows on the current page are visited. The record id is read from TextBox1's
			// CssClass, and Convert.ToInt32 throws if it is not numeric.
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{
				System.Web.UI.WebControls.CheckBox CbDelete=(System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				System.Web.UI.WebControls.TextBox txtid=(System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (CbDelete.Checked)
				{
					DoDelete(Convert.ToInt32(txtid.CssClass),"Y");
				}
			}
			// Rebinding with the same filters drops the flagged rows from the 'N' view.
			BindDbGrid(this.Melvovex_StarCRM_Title.Text,this.Melvovex_StarCRM_Author.Text,this.Melvovex_StarCRM_Time.Text,this.Melvovex_StarCRM_Department.Text,this.Melvovex_StarCRM_Info.Text);
		}
		/// <summary>
		/// Sets DeleteFlag to YorN for the single record with this id, opening and disposing its
		/// own helper per call.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebOCRM.include.ADOHelper ado=new WebOCRM.include.ADOHelper();
			string sql="update Melvovex_StarCRM_OutSide set DeleteFlag='"+SqlText(YorN)+"' where Melvovex_StarCRM_Id="+id+"";
			ado.ExecuteUpdate(sql);
			ado.Dispose();
		}
		private static string SqlText(string value)
		{
			// Null becomes empty and each quote is doubled, so O'Neil becomes O''Neil inside a
			// quoted SQL literal.
			return value==null?"":value.Replace("'","''");
		}

		protected Label Label1;
		protected Label Label2;
		protected Label Label6;
		protected Label Label7;
		protected Label Label3;
	}
}
