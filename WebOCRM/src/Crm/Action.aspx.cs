/*
 * Lists rows from Melvovex_StarCRM_Action in a paged DataGrid, filtered by optional search boxes.
 * A drop-down switches between live rows (DeleteFlag 'N') and recycled ones ('Y'). First load,
 * search, paging and soft-delete all refresh the grid through BindDbGrid, which rebuilds the SQL
 * from the current text boxes on each call. A row is visible when it is public or owned by the
 * session's Name, and an optional Client query-string value narrows the rows further. Session
 * RoleCode decides which delete, add and calendar controls are usable.
 */
namespace WebOCRM.Crm
{
	using System;
	using System.Data;
	using System.Web;
	using System.Data.OleDb;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

	/// <summary>
	///		Action 的摘要说明。
	/// </summary>
	public class Action : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_CoName;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_FromTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ToTime;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Doubles single quotes so a value stays inside a SQL string literal; null passes through
		/// as null.
		/// </summary>
		private static string SqlText(string s)
		{
			return s==null?null:s.Replace("'","''");
		}
		
		/// <summary>
		/// Each non-empty argument adds an AND ... like '%value%' clause, so filters combine and
		/// match substrings, while empty or null arguments are skipped. Rows come back newest Id
		/// first, and the page index is clamped before binding.
		/// </summary>
		private void BindDbGrid(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_CoName,string Melvovex_StarCRM_Type,string Melvovex_StarCRM_FromTime,string Melvovex_StarCRM_ToTime,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Info)
		{
			string sqlStr;
			// Index 0 shows live rows; any other index shows rows already in the recycle bin.
			if(DropDownList1.SelectedIndex==0)
				sqlStr="select * from Melvovex_StarCRM_Action where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Name='"+SqlText(Session["Name"].ToString())+"' )";
			else 
				sqlStr="select * from Melvovex_StarCRM_Action where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Name='"+SqlText(Session["Name"].ToString())+"' )";


			if(Melvovex_StarCRM_Name!=string.Empty&&Melvovex_StarCRM_Name!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Name like '%"+SqlText(Melvovex_StarCRM_Name)+"%'";	}
			if(Melvovex_StarCRM_Info!=string.Empty&&Melvovex_StarCRM_Info!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'";		}
			if(Melvovex_StarCRM_Time!=string.Empty&&Melvovex_StarCRM_Time!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Time like '%"+SqlText(Melvovex_StarCRM_Time)+"%'";		}
			if(Melvovex_StarCRM_CoName!=string.Empty&&Melvovex_StarCRM_CoName!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_CoName like '%"+SqlText(Melvovex_StarCRM_CoName)+"%'";	}
			if(Melvovex_StarCRM_Type!=string.Empty&&Melvovex_StarCRM_Type!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Type like '%"+SqlText(Melvovex_StarCRM_Type)+"%'";		}
			if(Melvovex_StarCRM_FromTime!=string.Empty&&Melvovex_StarCRM_FromTime!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_FromTime like '%"+SqlText(Melvovex_StarCRM_FromTime)+"%'";}
			if(Melvovex_StarCRM_ToTime!=string.Empty&&Melvovex_StarCRM_ToTime!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_ToTime like '%"+SqlText(Melvovex_StarCRM_ToTime)+"%'";	}
			if(Melvovex_StarCRM_Linkman!=string.Empty&&Melvovex_StarCRM_Linkman!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Linkman like '%"+SqlText(Melvovex_StarCRM_Linkman)+"%'";}
			if(Melvovex_StarCRM_Title!=string.Empty&&Melvovex_StarCRM_Title!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Title like '%"+SqlText(Melvovex_StarCRM_Title)+"%'";	}
			// Client is matched exactly, unlike the substring matches of the text boxes.
			if(Request.QueryString["Client"]!=string.Empty&&Request.QueryString["Client"]!=null)
			{sqlStr=sqlStr+" AND Melvovex_StarCRM_Client = '"+SqlText(Request.QueryString["Client"])+"'"; }
			sqlStr +=" order by Melvovex_StarCRM_Id desc";
			include.ADOHelper sqlPublicObj =new include.ADOHelper();
			DataSet myDataSet=sqlPublicObj.ExecuteGet(sqlStr);
			sqlPublicObj.Dispose();
			// PageSizeB is read through ToString, so a missing session value throws here.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			// If the current page would start past the last row, the grid moves to the last page
			// that has rows. Example: 25 rows, page size 10 and index 3 give 30>=25, so the index
			// becomes 24/10=2. With 0 rows the index becomes 0.
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=myDataSet.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,myDataSet.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource=myDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Browser-side confirm; answering no returns false and cancels the postback.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";  
			if(!IsPostBack)
			{	
				DataGrid1.PageSize =System.Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text);
				// Items.Count counts only the rows on the current page.
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
				// Pre-checks the delete box of any row whose TextBox1 has AccessKey "Y".
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox ChkD = (CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox T1 = (TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if (T1.AccessKey=="Y")
					{ChkD.Checked=true;}
				}
				//判断是不是只读用户身份
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					// Read-only users lose delete, add, the calendar button and grid column 6.
					BtnDelete.Enabled=false;
					DataGrid1.Columns[6].Visible=false;
					ImBtAdd.Enabled=false;
					Button3.Enabled=false;
				}
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
				{
					// 录入员 users keep add and the calendar but lose delete and column 6.
					BtnDelete.Enabled=false;
					DataGrid1.Columns[6].Visible=false;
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// A new search restarts at page 0 before rebinding with the current filter boxes.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			DataGrid1.PageSize =System.Convert.ToInt32(Session["PageSizeB"]);
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Shows or hides the panel of extra conditions and relabels the button to match.
			Panel1.Visible=!Panel1.Visible;
			Button2.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ActionCal.aspx");
		}

		/// <summary>
		/// The same role rule as in Page_Load is applied on the server, so a postback reaching this
		/// handler cannot delete for those roles.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//只读用户和录入员不能删除，与加载时启用按钮的规则相同
			if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				return;
			}
		
			CheckBox ChkD;
			TextBox T1;
			// Each checked row is soft-deleted by an id parsed from its TextBox1's CssClass. A
			// non-numeric CssClass throws and stops the loop, leaving earlier rows already
			// updated. The grid is then rebound so deleted rows drop out of the live view.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				ChkD = (CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
				T1 = (TextBox) DataGrid1.Items[i].FindControl("TextBox1");
				if(ChkD.Checked)
				{	DoDelete(System.Convert.ToInt32(T1.CssClass),"Y"); }
			}
			BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text);
		}
		/// <summary>
		/// Sets DeleteFlag for one row; "Y" moves it to the recycle bin. The id is an int, so it is
		/// concatenated without quotes. Each call opens and disposes its own ADOHelper.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			include.ADOHelper sqlPublicObj = new include.ADOHelper();
			string sqlStr;
			sqlStr="update Melvovex_StarCRM_Action set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";				
			sqlPublicObj.ExecuteUpdate(sqlStr);
			sqlPublicObj.Dispose();
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The pager's new index is stored before rebinding, and BindDbGrid can still clamp it
			// if the row count has shrunk.
			DataGrid1.CurrentPageIndex=e.NewPageIndex; 
			BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text);
		}

		/// <summary>
		/// This overload matches the EventHandler wired in InitializeComponent and opens
		/// ActionEdit.aspx in add mode.
		/// </summary>
		private void ImBtAdd_Click(object sender, EventArgs e)
		{
			Response.Redirect("ActionEdit.aspx?mode=add");
		}
	}
}
