/*
 * Lists contract records for the current user and moves selected ones into a recycle bin by
 * setting their DeleteFlag. BindDbGrid is the one place the query is built. It shows active or
 * flagged rows depending on DropDownList1, limits them to public rows or rows of the session's
 * department, and adds a LIKE filter for each search box with text. Page_Load, the search button,
 * paging and delete all call it with the current search boxes. Delete, add and grid column 7 are
 * enabled only for the 管理员 role.
 */
namespace WebOCRM.Employee
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

	/// <summary>
	///		Embargain 的摘要说明。
	/// </summary>
	public class Embargain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtnDelete;

		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_subscribe;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_A;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_B; 
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal; null stays
		/// null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void BindDbGrid(string Melvovex_StarCRM_Project,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_subscribe,string Melvovex_StarCRM_A,string Melvovex_StarCRM_B)
		{ 
			string sql;
			// Index 0 lists rows whose DeleteFlag is N, and any other index lists rows already
			// flagged Y. Either way a row shows only if it is public or belongs to the Department
			// held in Session.
			sql=DropDownList1.SelectedIndex==0?
				"select * from Melvovex_StarCRM_BargainEm where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"' )":
				"select * from Melvovex_StarCRM_BargainEm where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"' )";
			
			// Empty or null search values add no condition; each other value adds a substring
			// match joined by AND.
			if(Melvovex_StarCRM_Project!= string.Empty && Melvovex_StarCRM_Project!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Project like '%"+SqlText(Melvovex_StarCRM_Project)+"%'";
			}
			if(Melvovex_StarCRM_B!= string.Empty && Melvovex_StarCRM_B!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_B like '%"+SqlText(Melvovex_StarCRM_B)+"%'";
			}
			if(Melvovex_StarCRM_subscribe!= string.Empty && Melvovex_StarCRM_subscribe!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_subscribe like '%"+SqlText(Melvovex_StarCRM_subscribe)+"%'";
			}
			if(Melvovex_StarCRM_Info!= string.Empty && Melvovex_StarCRM_Info!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'";
			}
			if(Melvovex_StarCRM_A!= string.Empty && Melvovex_StarCRM_A!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_A like '%"+SqlText(Melvovex_StarCRM_A)+"%'";
			}
					
			
			// Newest keys first.
			sql+=" order by Melvovex_StarCRM_Id desc";
			 
			WebOCRM.include.ADOHelper mydb=new WebOCRM.include.ADOHelper();
			DataSet ds =mydb.ExecuteGet(sql);
			mydb.Dispose();
			// PageSize is read again from Session on each bind, before the page clamp below uses
			// it.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// Keeps the current page inside the result. With 25 rows, page size 10 and page 3, 30
			// >= 25, so the page becomes (25-1)/10 = 2, the last page. With no rows, Math.Max
			// keeps it at 0.
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize;

			DataGrid1.DataSource =ds.Tables[0].DefaultView ;
			DataGrid1.DataBind();
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}"; 
			if (!this.IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				 
				BindDbGrid(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text);
				
				 System.Web.UI.WebControls.CheckBox Cbdelete; 
				 System.Web.UI.WebControls.TextBox Tbhid;
				int i; 

				//当前页有
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
				
				//设置选择框		
				for (i=0;i<DataGrid1.Items.Count;i++)
				{
						// Each row's TextBox1 carries the row's delete flag in AccessKey, and a Y
						// there pre-checks that row's box.
						Cbdelete=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete"); 
					Tbhid=(TextBox)DataGrid1.Items[i].FindControl("TextBox1"); 
					if (Tbhid.AccessKey=="Y")
					{
						Cbdelete.Checked=true;
					}
				}

				// Column 7 and both buttons are hidden or disabled first, then switched on only
				// for 管理员.
				BtnDelete.Enabled=false;
				ImBtAdd.Enabled=false;
				DataGrid1.Columns[7].Visible=false;
				if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled=true;
					ImBtAdd.Enabled=true;
					DataGrid1.Columns[7].Visible=true;
				}
		   }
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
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
		/// A new search starts from page 0 with the page size from Session.
		/// </summary>
		private void Button1_Click(object sender,System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			DataGrid1.CurrentPageIndex=0;
			 
			BindDbGrid(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text);
		}

		/// <summary>
		/// Shows or hides the extra search boxes and sets the button label to match.
		/// </summary>
		private void Button2_Click(object sender,System.EventArgs e)
		{
			this.Panel1.Visible=!(this.Panel1.Visible);
			Button2.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void BtnDelete_Click(object sender,System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			{//删除
				System.Web.UI.WebControls.CheckBox Cbdelete; 
				System.Web.UI.WebControls.TextBox Tbhid;
				int i; 

				//执行删除
				for (i=0;i<DataGrid1.Items.Count;i++)
				{
					// TextBox1 holds the row's key in CssClass. Each row whose box is ticked in
					// the posted form is flagged Y, with one update per row.
					Cbdelete=(System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete"); 
					Tbhid=(System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1"); 
					if (Cbdelete.Checked)  
					{
						DoDelete(Convert.ToInt32(Tbhid.CssClass),"Y");
					}
				}
			}
			//重新绑定
			BindDbGrid(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text);
		}

		/// <summary>
		/// Sets DeleteFlag on one record. YorN is written inside quotes as given, and the key as an
		/// integer.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebOCRM.include.ADOHelper mydb=new WebOCRM.include.ADOHelper();
			string sql="update Melvovex_StarCRM_BargainEm set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			mydb.ExecuteUpdate (sql);
			mydb.Dispose();
		}

		/// <summary>
		/// Page changes rebind with the current search boxes, so paging keeps the filter.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text);
		}

		/// <summary>
		/// This overload matches the EventHandler wired in InitializeComponent, so it is the one
		/// that runs for ImBtAdd; it opens the edit page in add mode.
		/// </summary>
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("EmBargainEdit.aspx?mode=add");
		}
	}
}
