/*
 * Lists records from the Melvovex_StarCRM_NeedMoney table that are public or belong to the
 * session's department. The list is narrowed by the delete flag chosen in DropDownList1 and by
 * optional substring filters from the search boxes. Every path that shows data (first load,
 * search, paging and the recycle action) rebuilds the SQL in BindDbGrid from the current box texts
 * and rebinds DataGrid1. Session values Department, PageSizeB and RoleCode are read along these
 * paths. Role checks enable recycling for administrators and disable adding for read-only users.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;
namespace WebOCRM.Office
{
	public class NeedMoney : System.Web.UI.Page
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
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil; null passes through as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// DropDownList1 index 0 shows rows flagged N and any other index shows rows flagged Y.
		/// Each non-empty argument appends an AND ... like '%value%' clause, so filters combine and
		/// a blank box adds nothing. Rows come back newest id first.
		/// </summary>
		private void BindDbGrid(String Melvovex_StarCRM_Title,String Melvovex_StarCRM_Author,String Melvovex_StarCRM_Time,String Melvovex_StarCRM_Department,String Melvovex_StarCRM_Info)
		{
			string strSQL ;
			if(DropDownList1.SelectedIndex==0)
				strSQL="select * from Melvovex_StarCRM_NeedMoney where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )";
			else
				strSQL="select * from Melvovex_StarCRM_NeedMoney where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )";
			if (Melvovex_StarCRM_Title!=string.Empty && Melvovex_StarCRM_Title!=null)
			{
				strSQL = strSQL +" AND Melvovex_StarCRM_Title like '%" + SqlText(Melvovex_StarCRM_Title) + "%'";
			}
			if (Melvovex_StarCRM_Author!=string.Empty && Melvovex_StarCRM_Author!=null)
			{
				strSQL = strSQL +" AND Melvovex_StarCRM_Author like '%" + SqlText(Melvovex_StarCRM_Author) + "%'";
			}
			if (Melvovex_StarCRM_Department!=string.Empty && Melvovex_StarCRM_Department!=null)
			{
				strSQL = strSQL +" AND Melvovex_StarCRM_Department like '%" + SqlText(Melvovex_StarCRM_Department) + "%'";
			}
			if (Melvovex_StarCRM_Time!=string.Empty && Melvovex_StarCRM_Time!=null)
			{
				strSQL = strSQL +" AND Melvovex_StarCRM_Time like '%" + SqlText(Melvovex_StarCRM_Time) + "%'";
			}
			if (Melvovex_StarCRM_Info!=string.Empty && Melvovex_StarCRM_Info!=null)
			{
				strSQL = strSQL +" AND Melvovex_StarCRM_Info like '%" + SqlText(Melvovex_StarCRM_Info) + "%'";
			}
			strSQL = strSQL +" order by Melvovex_StarCRM_Id desc";


			ADOHelper dbHelper=new ADOHelper();
			DataSet objDataSet = dbHelper.ExecuteGet(strSQL);
			dbHelper.Dispose();
			// PageSizeB must be set and numeric or Convert throws. The size is needed by the clamp
			// below: with 25 rows and size 10, page index 3 gives 30 >= 25, so the index becomes
			// (25-1)/10 = 2; with zero rows Math.Max keeps it at 0.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// 删除、查询后页数变少时，停在最后一页
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=objDataSet.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,objDataSet.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource = objDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}


		/// <summary>
		/// The confirm prompt is attached on every request, but binding, prechecking and role rules
		/// run only on first load; post-backs keep grid and button state through view state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}" ;
			if (!IsPostBack)
			{
				//绑定
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
				// Counts only the items on the current page, not all matching rows.
				Lgrid.Text = "当前页有" + DataGrid1.Items.Count.ToString() +
					"条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页"  ;
				//选择操作
				for (int i = 0; i < DataGrid1.Items.Count; i++)
				{
					// ChkDelete and TextBox1 are template controls in each row; TextBox1's
					// AccessKey is compared with Y here, and its CssClass holds the record id read
					// by BtnDelete_Click.
					CheckBox chkDelete = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox txtChk =(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if (txtChk.AccessKey =="Y")
					{
						chkDelete.Checked = true;
					}
				}
				// Recycling and column 6 start off and are turned on only when RoleCode matches
				// the administrator role.
				BtnDelete.Enabled = false;
				DataGrid1.Columns[6].Visible = false;
				//按照用户来控制操作权限(后加的,角色管理员可以操作)
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled = true;
					DataGrid1.Columns[6].Visible = true;
				}
				//如果角色是只读用户,则禁止添加
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					ImBtAdd.Enabled = false;
				}

			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are wired before base.OnInit so they are in place when the page raises its
		/// events.
		/// </summary>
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
		/// Searching restarts at page 0 so the new result set is shown from its first page.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		}

		/// <summary>
		/// Shows or hides the extra search fields in Panel1 and switches the button caption to
		/// match.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
			Button2.Text = Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("NeedMoneyEdit.aspx?mode=add");
		}

		/// <summary>
		/// The role check is repeated here because a post-back can reach this handler whatever the
		/// button state set at load.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			CheckBox ch;
			TextBox txt;

			// Only rows on the current page are touched: a checked box writes Y and an unchecked
			// one writes N, so unchecking a row writes N back. Each row's CssClass must parse as
			// an integer.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				ch = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				txt = (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (ch.Checked)
				{
					DoDelete(Convert.ToInt32(txt.CssClass),"Y");
				}
				else
				{
					DoDelete(Convert.ToInt32(txt.CssClass),"N");
				}
			}
			//重新绑定
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		}

		/// <summary>
		/// Sets the requested page and rebinds with the current filters; BindDbGrid clamps the
		/// index if rows have gone.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		}

		/// <summary>
		/// Sets DeleteFlag to YorN for one record; id is an int, so it is placed unquoted in the
		/// SQL.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			ADOHelper dbHelper=new ADOHelper();
			string strSQL = "update Melvovex_StarCRM_NeedMoney set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id=" +id+"" ;
			dbHelper.ExecuteUpdate(strSQL);
			dbHelper.Dispose();
		}
	}
}
