/*
 * Lists reimbursement records from the Melvovex_StarCRM_NeedReimb table in a paged grid and moves
 * chosen records into or out of a recycle bin. BindDbGrid is the one path that fills the grid.
 * Page_Load, the search button, paging and the delete button all call it with the current text of
 * the five filter boxes, so the filters carry across postbacks. It reads Department, RoleCode and
 * PageSizeB from Session, and those values must be set before the page loads. DoDelete only
 * updates DeleteFlag, so records stay in the table.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using WebOCRM.include;

using ClassPub;

namespace WebOCRM.Office
{
	/// <summary>
	/// NeedReimb 的摘要说明。
	/// </summary>
	public class NeedReimb : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;

		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal, and turns
		/// null into an empty string; for example, O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Builds the query from the view choice and any non-empty filters, runs it, then binds the
		/// first table of the result.
		/// </summary>
		private void BindDbGrid(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Info)
		{
			string Strsql;

			// Index 0 of DropDownList1 shows live rows (DeleteFlag 'N') and any other index shows
			// the recycle bin ('Y'). Both views keep only public rows or rows of the user's own
			// department.
			Strsql = DropDownList1.SelectedIndex == 0 ? "select * from Melvovex_StarCRM_NeedReimb where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )" : "select * from Melvovex_StarCRM_NeedReimb where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )";
			// Each non-empty filter adds an AND ... like '%text%' clause, so filters combine and
			// match anywhere in the column; empty or null boxes add nothing.
			if(Melvovex_StarCRM_Title!=string.Empty && Melvovex_StarCRM_Title!=null)
			{
				Strsql=Strsql+" AND Melvovex_StarCRM_Title like '%"+SqlText(Melvovex_StarCRM_Title)+"%'";
			}
			if(Melvovex_StarCRM_Author!=string.Empty && Melvovex_StarCRM_Author!=null)
			{
				Strsql=Strsql+" AND Melvovex_StarCRM_Author like '%"+SqlText(Melvovex_StarCRM_Author)+"%'";
			}
			if(Melvovex_StarCRM_Department!=string.Empty && Melvovex_StarCRM_Department!=null)
			{
				Strsql=Strsql+" AND Melvovex_StarCRM_Department like '%"+SqlText(Melvovex_StarCRM_Department)+"%'";
			}
			if(Melvovex_StarCRM_Time!=string.Empty && Melvovex_StarCRM_Time!=null)
			{
				Strsql=Strsql+" AND Melvovex_StarCRM_Time like '%"+SqlText(Melvovex_StarCRM_Time)+"%'";
			}

			if(Melvovex_StarCRM_Info!=string.Empty && Melvovex_StarCRM_Info!=null)
			{
				Strsql=Strsql+" AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'";
			}

			// Newest ids come first.
			Strsql+=" order by Melvovex_StarCRM_Id desc";


			ADOHelper myHelper=new ADOHelper();
			DataSet ds=myHelper.ExecuteGet(Strsql);
			myHelper.Dispose();
			// PageSize must be a positive number, because the clamp below divides by it. The clamp
			// keeps the page index inside the new row count. With PageSize 10, page 3 and 25 rows,
			// 30 >= 25, so the index becomes 24/10 = 2. With 0 rows it becomes 0.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// 删除、查询后页数变少时，停在最后一页
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			//===初始化 对话框 
			BtnDelete.Attributes["OnClick"] ="{return confirm('确定要将选择项放进回收站？');}";//


			if (!IsPostBack) 
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);  //=c#

				BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);   //读取当前记录


				// Counts only the rows on the page being shown, not the whole result.
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()
					+"条记录/每页";

				
				//---把相关记录前面的已选择标志勾选-------
				for(int i=0;i<DataGrid1.Items.Count;i++) 
				{
					// The grid template carries per-row data in TextBox1. Its AccessKey holds a
					// mark that pre-checks ChkDelete when it is "Y", and its CssClass holds the
					// record id that BtnDelete_Click parses.
					CheckBox ch=(CheckBox)(DataGrid1.Items[i].FindControl("ChkDelete"));
					TextBox tbd=(TextBox)(DataGrid1.Items[i].FindControl("TextBox1"));
					if (tbd.AccessKey=="Y")
					{
						ch.Checked=true;
					}
				}

				//==========限制用户
				BtnDelete.Enabled=false;
				// Column 6 and the delete button start hidden and disabled, and only the 管理员 role
				// turns them on. The 只读用户 role also loses the add button. These settings are made
				// only on the first request and are kept through view state afterwards.
				DataGrid1.Columns[6].Visible=false;
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled=true;
					DataGrid1.Columns[6].Visible=true;
				}

				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					ImBtAdd.Enabled=false;
				}

			}//==end==if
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// A new search starts again at the first page.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);  //=c#
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);   //读取当前记录
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible ;
			// The caption follows the panel's new visibility.
			Button2.Text=Panel1.Visible ?"隐藏条件↓":"更多条件↓"; 
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("NeedReimbEdit.aspx?mode=add");
		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			//----------逐条删除记录，打＂删＂的记录放进回收站----------------
			for(int i=0;i<DataGrid1.Items.Count;i++) 
			{
				// Every row on the current page is written. Checked rows get DeleteFlag 'Y' and
				// unchecked rows get 'N', so unchecking a row in the bin view restores it. The
				// rebind afterwards lets the clamp in BindDbGrid pull the page index back when the
				// page has emptied.
				CheckBox ch=(CheckBox)(DataGrid1.Items[i].FindControl("ChkDelete"));
				TextBox tbd=(TextBox)(DataGrid1.Items[i].FindControl("TextBox1"));
				if (ch.Checked)
				{
					this.DoDelete(Convert.ToInt32(tbd.CssClass),"Y");   //放进回收站
				}
				else
				{
					this.DoDelete(Convert.ToInt32(tbd.CssClass),"N");   //从回收站拿出来
				}

			}

			//----------------------Rework 准备数据--------------------
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);   //读取当前记录
		}

		/// <summary>
		/// Moves to the requested page and rebinds with the same filters, so the result set does
		/// not change between pages.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex =e.NewPageIndex;
			//--------准备数据
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);   //读取当前记录
		}

		private void DoDelete(int id,string YorN)
		{
			//----------更新删除标志--------------------
			ADOHelper myHelper=new ADOHelper();
			// The id is an int and goes into the SQL unquoted. The callers on this page pass only
			// "Y" or "N" for YorN.
			string strSql = "update Melvovex_StarCRM_NeedReimb set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			myHelper.ExecuteUpdate(strSql);
			myHelper.Dispose();

		}

	}
}
