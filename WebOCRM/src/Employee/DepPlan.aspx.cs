/*
 * Lists department task rows for the user's own department plus public ones, and lets
 * administrators flag rows into or out of the recycle bin. The list can be narrowed by four
 * optional text filters and is shown in a paged grid. Search, paging and deletion all end in
 * BindDbGrid, which rebuilds the whole query from the current filter text and the list selector.
 * Each grid row carries its record id in TextBox1.CssClass and its current flag in
 * TextBox1.AccessKey, and both the load code and the delete handler depend on that layout. Session
 * must hold Department, PageSizeB and RoleCode before these run.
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
using ClassPub.OLEDBonline;


namespace WebOCRM.Employee
{
	/// <summary>
	/// DepPlan 的摘要说明。
	/// </summary>
	public class DepPlan : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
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
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Each row must contain controls ChkDelete and TextBox1, and TextBox1.CssClass must parse
		/// as an integer record id, or Convert.ToInt32 in the delete handler throws.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;


		private void BindDbGrid(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Department ,string Melvovex_StarCRM_Info )
		{
			string sqlstr="";
			// Selector index 0 lists live rows (DeleteFlag N), and any other index lists the bin
			// (DeleteFlag Y). Both views keep only public rows or rows of the session's
			// department, with quotes doubled so the value stays inside its literal.
			if(DropDownList1.SelectedIndex==0)
			{
				sqlstr="select * from Melvovex_StarCRM_DepartTask where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			}
			else
			{
				sqlstr="select * from Melvovex_StarCRM_DepartTask where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			}
			// Each filter is added only when non-empty, as a substring LIKE match. For example, a
			// name of O'Neil becomes like '%O''Neil%'.
			if (Melvovex_StarCRM_Name!=String.Empty&&Melvovex_StarCRM_Name!=null)
			{
				sqlstr=sqlstr+" AND Melvovex_StarCRM_Name like '%"+Melvovex_StarCRM_Name.Replace("'","''")+"%'";
			}
			if (Melvovex_StarCRM_Department!=String.Empty&&Melvovex_StarCRM_Department!=null)
			{
				sqlstr=sqlstr+" AND Melvovex_StarCRM_Department like '%"+Melvovex_StarCRM_Department.Replace("'","''")+"%'";
			}
			if (Melvovex_StarCRM_Time!=String.Empty&&Melvovex_StarCRM_Time!=null)
			{
				sqlstr=sqlstr+" AND Melvovex_StarCRM_Time like '%"+Melvovex_StarCRM_Time.Replace("'","''")+"%'";
			}
			if (Melvovex_StarCRM_Info!=String.Empty&&Melvovex_StarCRM_Info!=null)
			{
				sqlstr=sqlstr+" AND Melvovex_StarCRM_Info like '%"+Melvovex_StarCRM_Info.Replace("'","''")+"%'";
			}
			sqlstr+=" order by Melvovex_StarCRM_Id desc";

			ADOHelper sqlhelper = new ADOHelper();
			DataSet ds1=sqlhelper.ExecuteGet(sqlstr);
			sqlhelper.Dispose();
			this.DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			// Clamps the page index when the result is shorter than the current page. With 25
			// rows, page size 10 and index 5, 50 >= 25, so the index becomes 24/10 = 2, the last
			// page. With 0 rows it becomes 0, so the grid is never bound past its last page.
			if (this.DataGrid1.CurrentPageIndex*this.DataGrid1.PageSize>=ds1.Tables[0].Rows.Count) this.DataGrid1.CurrentPageIndex=Math.Max(0,ds1.Tables[0].Rows.Count-1)/this.DataGrid1.PageSize;
			this.DataGrid1.DataSource=ds1.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, postbacks included: the browser shows a confirmation and posts
			// the delete only if the user accepts.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			if (!IsPostBack)
			{
				this.DataGrid1.PageSize=Convert.ToInt32(this.Session["PageSizeB"]);
				
				this.BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);
				Lgrid.Text="当前页有"+this.DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+this.DataGrid1.PageSize.ToString()+"条记录/每页";
				//判断checkbox是否选中
				for(int i=0;i<this.DataGrid1.Items.Count;i++)
					//遍历 每一行
				{
					CheckBox cb = (System.Web.UI.WebControls.CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete"); 
					//标签 备注字段为Y就为选中 N就还原
					TextBox YorN = (TextBox)this.DataGrid1.Items[i].FindControl("TextBox1"); 
					// A row whose hidden flag is Y starts ticked. In the bin view, existing bin
					// entries therefore appear checked, and unticking one restores it on the next
					// delete click.
					if(YorN.AccessKey=="Y")
					{
						cb.Checked = true;
					}
				}

				// Delete and column 6 start disabled or hidden and are turned on only for the 管理员
				// role. The 只读用户 role separately loses the add button.
				BtnDelete.Enabled=false;
				DataGrid1.Columns[6].Visible=false;
				//如果是管理员角色
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Enabled=true;
					DataGrid1.Columns[6].Visible=true;
				}
				//如果是只读用户角色
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					ImBtAdd.Enabled=false;
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(System.EventArgs e)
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.DataGrid1.PageSize=Convert.ToInt32(this.Session["PageSizeB"]);
			// A new search always starts at page 0, so the index cannot point past the end of a
			// shorter result.
			this.DataGrid1.CurrentPageIndex=0;
				
			this.BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);


		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
			Button2.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DepPlanEdit.aspx?mode=add");
		}
	
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			//先遍历dataGrid中的每一行，从中找出每一个Check的选定状态
			for(int i=0; i<DataGrid1.Items.Count;i++)
			{
				// Every row on the current page is written, not just the ticked ones: ticked rows
				// get flag Y and unticked rows get N. In the live list this moves ticked rows to
				// the bin, and in the bin list it restores unticked rows to N. The rebind
				// afterwards relies on the page clamp when the current page empties.
				CheckBox cb = (System.Web.UI.WebControls.CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete"); 
				TextBox tb = (TextBox)this.DataGrid1.Items[i].FindControl("TextBox1"); 
				if (cb.Checked==true)
				{  //再看其选定状态，如果选定，就直接执行编辑方法，如果为选择，就不干任何事情。
					DoDelete(Convert.ToInt32(tb.CssClass),"Y");
				}
				else
				{
					DoDelete(Convert.ToInt32(tb.CssClass),"N");
				}
			}
			//最后重新绑定
			BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);

		}

		//更新
		private void DoDelete(int id,string YorN)
		{
			// The id is an int and YorN comes only from the two literals in BtnDelete_Click, so
			// neither needs quote doubling. A new helper is created and disposed for each row.
			ADOHelper adoHelper = new ADOHelper();
			string strSql="update Melvovex_StarCRM_DepartTask set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			adoHelper.ExecuteUpdate(strSql);
			adoHelper.Dispose();
			
		}
	
	

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid only reports the requested page, so the index must be set before rebinding.
			// BindDbGrid then re-runs the query with whatever filter text is currently in the
			// boxes.
			this.DataGrid1.CurrentPageIndex=e.NewPageIndex;

				BindDbGrid(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text);

		}
	}
}
