/*
 * Lists notes in a paged grid and moves ticked rows to a recycle bin. BindDbGrid is the one query
 * path: Page_Load, the search button, the delete button and page changes all call it with the
 * current filter text boxes, and it rebuilds the SQL, binds DataGrid1 and fixes the page index.
 * The drop-down picks between live rows (DeleteFlag 'N') and binned rows ('Y'). The page size
 * always comes from Session["PageSizeB"], and the role in Session["RoleCode"] gates deleting and
 * adding.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class Notes : System.Web.UI.Page
	{
		protected Label Label1;


		protected Label Label2;


		protected DropDownList DropDownList1;


		protected Label Label6;


		protected Label Label7;


		protected Panel Panel1;


		protected Label Label3;


		protected Label Lgrid;
		protected TextBox Melvovex_StarCRM_Title;
		protected TextBox Melvovex_StarCRM_Author;
		protected Button Button1;
		protected Button Button2;
		protected Button BtnDelete;
		protected TextBox Melvovex_StarCRM_Time;
		protected TextBox Melvovex_StarCRM_Department;
		protected TextBox Melvovex_StarCRM_Info;
		protected Button ImBtAdd;
		protected DataGrid DataGrid1;

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
		/// becomes it''s; null is passed through as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		/// <summary>
		/// The parameters shadow the text box fields of the same names, so inside this method they
		/// are plain strings. A row is shown when it is public or belongs to the session's
		/// department. Each non-empty filter then adds an AND ... LIKE '%value%' clause, so every
		/// filter narrows the result.
		/// </summary>
		private void BindDbGrid(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Info)
		{
			string sqlstr;
			if(DropDownList1.SelectedIndex==0)	
			 sqlstr="select * from Melvovex_StarCRM_Notes where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )";	
			else
				sqlstr="select * from Melvovex_StarCRM_Notes where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' )";	
			 
			
			if(Melvovex_StarCRM_Title!=string.Empty && Melvovex_StarCRM_Title!=null)
			{
				sqlstr=sqlstr+ " AND Melvovex_StarCRM_Title like '%" +SqlText(Melvovex_StarCRM_Title) + "%'";
			}
			if(Melvovex_StarCRM_Author!=string.Empty && Melvovex_StarCRM_Author!=null)
			{
				sqlstr=sqlstr+ " AND Melvovex_StarCRM_Author like '%" +SqlText(Melvovex_StarCRM_Author) + "%'";
			}
			if(Melvovex_StarCRM_Department!=string.Empty && Melvovex_StarCRM_Department!=null)
			{
				sqlstr=sqlstr+ " AND Melvovex_StarCRM_Department like '%" +SqlText(Melvovex_StarCRM_Department) + "%'";
			}
			if(Melvovex_StarCRM_Time!=string.Empty && Melvovex_StarCRM_Time!=null)
			{
				sqlstr=sqlstr+ " AND Melvovex_StarCRM_Time like '%" +SqlText(Melvovex_StarCRM_Time) + "%'";
			}
			if(Melvovex_StarCRM_Info!=string.Empty && Melvovex_StarCRM_Info!=null)
			{
				sqlstr=sqlstr+ " AND Melvovex_StarCRM_Info like '%" +SqlText(Melvovex_StarCRM_Info) + "%'";
			}

			// Highest id first.
			sqlstr=sqlstr+" order by Melvovex_StarCRM_Id desc";

			ADOHelper ado=new ADOHelper();
			DataSet ds = ado.ExecuteGet(sqlstr);
			ado.Dispose();
			// This is used as a divisor two lines down, so the session value must parse to a
			// positive number.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// 删除、查询后页数变少时，停在最后一页
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
            DataGrid1.DataBind();
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, so the browser confirmation comes before each delete postback.
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			if(!this.IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
				// Counts only the items bound on the current page, not all matching rows.
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
			
				CheckBox mycheck;
				TextBox mytext;
				int i;
				// Each grid row's TextBox1 carries data in control attributes: an AccessKey of "Y"
				// pre-ticks that row's ChkDelete box, and BtnDelete_Click reads the row id from
				// its CssClass.
				for(i=0;i<DataGrid1.Items.Count;i++)
				{
					mycheck = (CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					mytext = (TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if(mytext.AccessKey=="Y")
						mycheck.Checked=true;
						
				}
			
				BtnDelete.Enabled=false;
				// Column 4 and the delete button are hidden or disabled by default and turned on
				// only for the 管理员 role.
				DataGrid1.Columns[4].Visible=false;
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled=true;
					DataGrid1.Columns[4].Visible=true;
				}
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					ImBtAdd.Enabled=false;
				}
				
			}
			
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			// InitializeComponent runs before the base call, so the Load handler is attached
			// before the Load event is raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			Button1.Click += new System.EventHandler(this.Button1_Click);
			Button2.Click += new System.EventHandler(this.Button2_Click);
			ImBtAdd.Click += new EventHandler(ImBtAdd_Click);
			BtnDelete.Click += new EventHandler(BtnDelete_Click);
			DataGrid1.PageIndexChanged+=new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);

			this.Load += new System.EventHandler(this.Page_Load);

		}

	

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			// A new search starts again on the first page of results.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
			// The caption tracks the panel state, switching between the hide and more-conditions
			// texts.
			Button2.Text=(Panel1.Visible)?"隐藏条件↓":"更多条件↓";
		}

		/// <summary>
		/// Sets only the flag and never removes the row; called with "Y" it moves a note into the
		/// bin.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			ADOHelper ado=new ADOHelper();
			string sqlstr; //定义字符串变量sqlstr
			sqlstr="update Melvovex_StarCRM_Notes set DeleteFlag='" + YorN + "' where Melvovex_StarCRM_Id=" + id + "";
			ado.ExecuteUpdate(sqlstr);
			ado.Dispose();

		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				// The role is checked again on the server when the click arrives, so the button's
				// enabled state in the page is not the only gate.
				return;
			}
			CheckBox mycheck;
			TextBox mytext;
			int i;
			for(i=0;i<DataGrid1.Items.Count;i++)
			{
				mycheck = (CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
				mytext = (TextBox) DataGrid1.Items[i].FindControl("TextBox1");
				if(mycheck.Checked==true)
					DoDelete(Convert.ToInt32(mytext.CssClass),"Y");

			}
			// The rebind uses the page-index fix in BindDbGrid, because the bin move can leave
			// fewer rows than the current page needs.
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
            //改变当前页索引
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            //刷新，查询
            BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
		}

		private void ImBtAdd_Click(object sender, EventArgs e)
		{
			// NotesEdit reads mode=add to start an empty record.
			Response.Redirect("NotesEdit.aspx?mode=add");
		}

		
	}
}
