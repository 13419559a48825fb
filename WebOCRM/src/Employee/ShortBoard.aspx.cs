/*
 * Lists short-board records visible to the signed-in user and lets them search, page, add, and
 * move selected records into the recycle bin. Page_Load, the search button, the delete button and
 * the pager all lead to BindDbGrid. BindDbGrid rebuilds the SQL on every call from the filter text
 * boxes and the drop-down, so the only query state kept between requests is the grid's page index.
 * Session must hold PageSizeB, Department, Name and RoleCode. Role checks decide whether deletion
 * and the grid column at index 8 are offered, and adding a record hands off to ShortBoardEdit.aspx
 * in add mode.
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
	/// ShortBoard 的摘要说明。
	/// </summary>
	public class ShortBoard : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Rate;
		protected System.Web.UI.WebControls.TextBox TextBoxsb;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.Label Label6;
		/// <summary>
		/// Shows how many rows the current page holds and the configured page size; it is filled
		/// only on the first request.
		/// </summary>
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Button1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			// The client-side confirm returns false when the user cancels, which stops the
			// postback, so BtnDelete_Click never runs.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			
			if (!IsPostBack)
			{   
				// BindDbGrid sets PageSize again from the same session key, so this value only
				// matters before the first bind.
				DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]); 
				BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Employee.Text);
				Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页"; 
				// Rows whose TextBox1 carries AccessKey "Y" start with their ChkDelete box ticked.
				// This pass runs only on the first request; the rebinds in the search, paging and
				// delete handlers do not repeat it.
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{  
					CheckBox cb=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox tb=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");				
					if(tb.AccessKey=="Y")
					{                    
						cb.Checked=true;  
					}     
				}
				// Session["RoleCode"] must be set, or ToString throws a NullReferenceException.
				// Only the administrator role may delete and see column index 8.
				if (!(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员")))
				{
					this.BtnDelete.Enabled=false;
					this.DataGrid1.Columns[8].Visible=false;
				}
				else
				{
					this.BtnDelete.Enabled=true;
					this.DataGrid1.Columns[8].Visible=true;
				}
				// Read-only users keep the list but lose the add button; the editor page repeats
				// this check on submit.
				if ((GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")))
				{
					this.ImBtAdd.Enabled=false;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.ImBtAdd.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
		/// becomes O''Neil. A null value passes through unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{

			// Each click flips Panel1's visibility, and view state carries it to the next request.
			Panel1.Visible=!(Panel1.Visible);
		}
		/// <summary>
		/// The drop-down chooses the set. Index 0 lists live rows (DeleteFlag 'N'), and any other
		/// index lists the recycle bin (DeleteFlag 'Y'). Both sets are limited to rows that are
		/// public, in the user's department, or authored by the user.
		/// </summary>
		private void BindDbGrid(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Info, string Melvovex_StarCRM_Author, string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_Rate, string Melvovex_StarCRM_Employee)
		{

			string sql;
			if (DropDownList1.SelectedIndex!=0)
			{
				sql="select * from Melvovex_StarCRM_ShortBoard where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y'  or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"' or Melvovex_StarCRM_Author='"+SqlText(Session["Name"].ToString())+"' )";
			 
			}
			else
			{
				sql="select * from Melvovex_StarCRM_ShortBoard where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+SqlText(Session["Department"].ToString())+"'or Melvovex_StarCRM_Author='"+SqlText(Session["Name"].ToString())+"'  )";
			   
			}
			// Each non-empty filter adds its own AND ... LIKE '%value%' clause, so filters narrow
			// the result together. Title "plan" plus Author "Li" must match both.
			if (Melvovex_StarCRM_Title!=string.Empty && Melvovex_StarCRM_Title!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Title like '%"+SqlText(Melvovex_StarCRM_Title)+"%'";

			}
			if (Melvovex_StarCRM_Info!=string.Empty && Melvovex_StarCRM_Info!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'";

			}
			if (Melvovex_StarCRM_Author!=string.Empty && Melvovex_StarCRM_Author!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Author like '%"+SqlText(Melvovex_StarCRM_Author)+"%'";

			}
			if (Melvovex_StarCRM_Prior!=string.Empty && Melvovex_StarCRM_Prior!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Prior like '%"+SqlText(Melvovex_StarCRM_Prior)+"%'";
			}
			if (Melvovex_StarCRM_Rate!=string.Empty && Melvovex_StarCRM_Rate!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Rate like '%"+SqlText(Melvovex_StarCRM_Rate)+"%'";
			}
			if (Melvovex_StarCRM_Employee !=string.Empty && Melvovex_StarCRM_Employee!=null)
			{
				sql=sql+" AND Melvovex_StarCRM_Employee like '%"+SqlText(Melvovex_StarCRM_Employee)+"%'";
			}
			// Highest Id first, so the newest records sit on page 0.
			sql=sql+" order by Melvovex_StarCRM_Id desc";
			ADOHelper aHelper=new ADOHelper();
			DataSet objDataSet = aHelper.ExecuteGet(sql);
			// The DataSet is disconnected, so the helper can be released before binding.
			aHelper.Dispose();
			DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"].ToString());
			// Pulls the page index back into range when the result shrank, because the DataGrid
			// throws on an out-of-range CurrentPageIndex. Example with 25 rows, page size 10 and
			// index 3: 30 >= 25, so the index becomes max(0,24)/10 = 2. With 0 rows it becomes 0.
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=objDataSet.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,objDataSet.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			this.DataGrid1.DataSource=objDataSet.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
		}

		/// <summary>
		/// Search starts again at page 0, so a narrower filter does not leave the grid past its
		/// last page.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
           DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]); 
			DataGrid1.CurrentPageIndex=0;
			 BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Employee.Text);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// The button caption follows the panel state. It reads hide-conditions while the panel
			// is open and more-conditions while it is closed.
			Panel2.Visible=!(Panel2.Visible);
			if(Panel2.Visible==true )
			{
				Button2.Text="隐藏条件↓";
			}
			else
			{
				Button2.Text="更多条件↓";
			}
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}
		/// <summary>
		/// Writes the given flag into DeleteFlag for one row. "Y" sends the row to the recycle bin
		/// that the drop-down shows.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			ADOHelper aHelper =new ADOHelper();
			string sql="update Melvovex_StarCRM_ShortBoard set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			aHelper.ExecuteUpdate(sql);
			aHelper.Dispose();  
		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{  
				CheckBox cb=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox tb=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");				
				if(cb.Checked)
				{
					// The record Id travels in TextBox1's CssClass, so that field must hold an
					// integer string.
					DoDelete(Convert.ToInt32(tb.CssClass),"Y");                    
				}
			}   
			// Rebinding drops the flagged rows from the live view, and the clamp in BindDbGrid
			// handles a page that became empty.
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Employee.Text);
		}

		private void DataGrid1_PageIndexChanged(object source,System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{ 
			// The new index must be set before rebinding, because BindDbGrid reads
			// CurrentPageIndex when it clamps.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;  
			BindDbGrid(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Employee.Text);
		} 

		/// <summary>
		/// This handler is wired to ImBtAdd in InitializeComponent and opens the editor in add
		/// mode.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
            Response.Redirect("ShortBoardEdit.aspx?mode=add"); 
		}
	}
}
