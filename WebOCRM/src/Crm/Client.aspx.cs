/*
 * Lists client records in a paged grid. Rows are limited to public clients or those of the
 * session's department, to either the active or the flagged set, and by up to twelve optional text
 * filters. Page_Load, the search button, paging and deletion all go through BindDbGrid, which
 * rebuilds one SQL string from the current filter boxes, runs it through ADOHelper and binds the
 * result to DataGrid1. Button and column visibility is decided only on the first request, from the
 * session role code and a type=sel query string. Deleting only sets DeleteFlag to 'Y', so those
 * clients are listed again when DropDownList1 is moved off its first entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using WebOCRM.include;

using Melvovex.Org.Kernel.Framework;

namespace WebOCRM.Crm
{
	/// <summary>
	/// Client 的摘要说明。
	/// </summary>
	
	
	
	
	public class Client : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Each Melvovex_StarCRM_ text box feeds one optional LIKE filter in BindDbGrid, on the
		/// column of the same name. Their Text survives postbacks, so paging and deletion keep the
		/// current search.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		/// <summary>
		/// Index 0 lists rows with DeleteFlag 'N'. Any other index lists rows with DeleteFlag 'Y',
		/// which are the ones BtnDelete has flagged.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ClinetType;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Character;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Vocation;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_City;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Region;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Phone;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Fax;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Email;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_URL;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Mproduct;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.LinkButton ExportExcel;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton ExportPowerPoint;
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Code below addresses this grid's columns by position (0, 1, 6, 7, 8, 10), so reordering
		/// columns in the markup changes which ones these rules hide.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Doubles single quotes so a value stays inside its quoted literal, for example O'Neil
		/// becomes O''Neil. The LIKE wildcards % and _ pass through unchanged, so a user can still
		/// type them as patterns.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Receives the filter box texts as arguments, but the page index, page size and department
		/// come from DataGrid1 and Session at call time.
		/// </summary>
		private void BindDbGrid(
			string Melvovex_StarCRM_Name,
			string Melvovex_StarCRM_Linkman,
			string Melvovex_StarCRM_ClinetType,
			string Melvovex_StarCRM_Character,
			string Melvovex_StarCRM_Vocation,
			string Melvovex_StarCRM_City,
			string Melvovex_StarCRM_Region,
			string Melvovex_StarCRM_Phone,
			string Melvovex_StarCRM_Fax,
			string Melvovex_StarCRM_Email ,
			string Melvovex_StarCRM_URL  ,
			string Melvovex_StarCRM_Mproduct)
		{

			string SQLstr;
			// Starts from the department and public rule, and then each non-empty filter adds an
			// AND clause, so blank boxes do not narrow the result.
			if(DropDownList1.SelectedIndex==0)
			{
				SQLstr="select * from Melvovex_StarCRM_Client where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+Session["Department"].ToString() +"' )";
			}
			else
			{
				SQLstr="select * from Melvovex_StarCRM_Client where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='"+Session["Department"].ToString() +"' )";
			}
			
			// The empty and null test lets the same checks work for any caller that passes null
			// instead of "".
			if (Melvovex_StarCRM_Name!=string.Empty && Melvovex_StarCRM_Name!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Name like '%"+EscapeSql(Melvovex_StarCRM_Name)+"%'" ;
			}
			if (Melvovex_StarCRM_Linkman!=string.Empty && Melvovex_StarCRM_Linkman!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Linkman like '%"+EscapeSql(Melvovex_StarCRM_Linkman)+"%'" ;
			}
			if (Melvovex_StarCRM_ClinetType!=string.Empty && Melvovex_StarCRM_ClinetType!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_ClinetType like '%"+EscapeSql(Melvovex_StarCRM_ClinetType)+"%'" ;
			}
			if (Melvovex_StarCRM_Character!=string.Empty && Melvovex_StarCRM_Character!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Character like '%"+EscapeSql(Melvovex_StarCRM_Character)+"%'" ;
			}
			if (Melvovex_StarCRM_Vocation!=string.Empty && Melvovex_StarCRM_Vocation!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Vocation like '%"+EscapeSql(Melvovex_StarCRM_Vocation)+"%'" ;
			}
			if (Melvovex_StarCRM_City!=string.Empty && Melvovex_StarCRM_City!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_City like '%"+EscapeSql(Melvovex_StarCRM_City)+"%'" ;
			}
			if (Melvovex_StarCRM_Region!=string.Empty && Melvovex_StarCRM_Region!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Region like '%"+EscapeSql(Melvovex_StarCRM_Region)+"%'" ;
			}
			if (Melvovex_StarCRM_Phone!=string.Empty && Melvovex_StarCRM_Phone!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Phone like '%"+EscapeSql(Melvovex_StarCRM_Phone)+"%'" ;
			}
			if (Melvovex_StarCRM_Fax!=string.Empty && Melvovex_StarCRM_Fax!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Fax like '%"+EscapeSql(Melvovex_StarCRM_Fax)+"%'" ;
			}
			if (Melvovex_StarCRM_Email!=string.Empty && Melvovex_StarCRM_Email!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Email like '%"+EscapeSql(Melvovex_StarCRM_Email)+"%'" ;
			}
			if (Melvovex_StarCRM_URL!=string.Empty && Melvovex_StarCRM_URL!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_URL like '%"+EscapeSql(Melvovex_StarCRM_URL)+"%'" ;
			}
			if (Melvovex_StarCRM_Mproduct!=string.Empty && Melvovex_StarCRM_Mproduct!=null)
			{
				SQLstr = SQLstr +" AND Melvovex_StarCRM_Mproduct like '%"+EscapeSql(Melvovex_StarCRM_Mproduct)+"%'" ;
			}
			// Sorting by Melvovex_StarCRM_Id descending puts the highest ids on the first page.
			SQLstr += " order by Melvovex_StarCRM_Id desc";
			WebOCRM.include.ADOHelper objADOHelper =new ADOHelper();
			DataSet objDataSet  = objADOHelper.ExecuteGet(SQLstr);
			objADOHelper.Dispose();
			// The page size is re-read from the session on every bind, so a changed setting takes
			// effect on the next search or page change.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			// Pulls the page index back when it points past the last row, which can happen after
			// deletes or a narrower search. For example, with page size 10, index 3 and 25 rows,
			// 30 >= 25 gives max(0,24)/10 = 2, the last page. With 0 rows it gives max(0,-1)/10 =
			// 0.
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=objDataSet.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,objDataSet.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource=objDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();

			DataTable objTable   =new DataTable();
			for(int i=0;i<DataGrid1.Columns.Count;i++)
			{
				objTable.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText));
			}
			for(int ir=0;ir<DataGrid1.Items.Count;ir++)
			{
				DataRow objRow=objTable.NewRow();
				for(int ic=0;ic<DataGrid1.Columns.Count;ic++)
				{
					objRow[ic]=DataGrid1.Items[ir].Cells[ic].Text;
				}
				objTable.Rows.Add(objRow);
			}			
		
		}

		/// <summary>
		/// The delete confirmation is attached on every request. All grid setup and visibility
		/// rules run only on the first request, and postbacks keep them through view state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
		
		
			if ((!IsPostBack))
			{
				{
					DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);				
					BindDbGrid(
						this.Melvovex_StarCRM_Name  .Text,
						this.Melvovex_StarCRM_Linkman   .Text,
						this.Melvovex_StarCRM_ClinetType.Text,
						this.Melvovex_StarCRM_Character .Text ,
						this.Melvovex_StarCRM_Vocation.Text,
						this.Melvovex_StarCRM_City.Text,
						this.Melvovex_StarCRM_Region.Text,
						this.Melvovex_StarCRM_Phone .Text,
						this.Melvovex_StarCRM_Fax   .Text,
						this.Melvovex_StarCRM_Email .Text,
						this.Melvovex_StarCRM_URL   .Text,
						this.Melvovex_StarCRM_Mproduct.Text);
					// Reports the rows on the current page and the page size, not the total match
					// count.
					Lgrid.Text ="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
					// Column 0 is hidden by default. The loop pre-checks a row's ChkDelete when
					// that row's TextBox1 carries AccessKey "Y".
					DataGrid1.Columns[0].Visible =false ;//隐藏选择按扭
					for (int i=0;i<DataGrid1.Items.Count;i++)
					{					
						CheckBox ChkDelete=  ((CheckBox)(DataGrid1.Items[i].FindControl("ChkDelete")));						
						TextBox TextBox1=  ((TextBox)(DataGrid1.Items[i].FindControl("TextBox1")));
						if (TextBox1.AccessKey=="Y")
						{
							ChkDelete.Checked=true; 
						}		
					}
					// Everything is hidden first and then re-enabled by role, so a user with none
					// of the listed role codes sees neither add nor delete.
					BtnDelete.Visible=false;
					ImBtAdd.Visible =false ;
					DataGrid1.Columns[10].Visible =false ;

					// The 管理员 role gets delete, add and columns 1 and 10. The 操作员 and 录入员 roles
					// get only the add button.
					if (	GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						BtnDelete.Visible =true ;
						ImBtAdd.Visible =true ;
						this.DataGrid1.Columns[1].Visible =true ;
						DataGrid1.Columns[10].Visible =true ;
					}	
					if (	GlobalWebData.IsIn(Session["RoleCode"].ToString(),"操作员") || 
						GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						ImBtAdd.Visible =true ;
					}
					// Selection mode runs last, so it overrides the role rules. It shows the
					// choice column 0 and hides the editing columns, the add and delete buttons
					// and Button5.
					if (Request.QueryString["type"]=="sel")
					{
						//select客户

						this.ImBtAdd.Visible =false ;
						this.DataGrid1.Columns[0].Visible =true ;
						this.DataGrid1.Columns[6].Visible =false ;
						this.DataGrid1.Columns[7].Visible =false ;
						this.DataGrid1.Columns[8].Visible =false ;
						this.DataGrid1.Columns[10].Visible =false ;
						this.DataGrid1.Columns[1].Visible =false ;
						this.BtnDelete.Visible =false ;
						this.Button5.Visible =false;
					}
				}	
			}
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(System.EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.ExportPowerPoint.Click += new System.EventHandler(this.ExportPowerPoint_Click);
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.ExportExcel.Click += new System.EventHandler(this.ExportExcel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// A new search goes back to page 0, so the results start on their first page rather than
		/// at the old page index.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{

		
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);					
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(
				this.Melvovex_StarCRM_Name  .Text,
				this.Melvovex_StarCRM_Linkman   .Text,
				this.Melvovex_StarCRM_ClinetType.Text,
				this.Melvovex_StarCRM_Character .Text ,
				this.Melvovex_StarCRM_Vocation.Text,
				this.Melvovex_StarCRM_City.Text,
				this.Melvovex_StarCRM_Region.Text,
				this.Melvovex_StarCRM_Phone .Text,
				this.Melvovex_StarCRM_Fax   .Text,
				this.Melvovex_StarCRM_Email .Text,
				this.Melvovex_StarCRM_URL   .Text,
				this.Melvovex_StarCRM_Mproduct.Text);	


		}

		/// <summary>
		/// Shows or hides the panel of extra filters and flips the button caption to match.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible ;
			Button2.Text =( Panel1.Visible )? "隐藏条件↓":"更多条件↓" ;

		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		


		}

		/// <summary>
		/// Columns 10 and 1 are hidden before the grid is passed to the exporter along with the
		/// file name.
		/// </summary>
		private void ExportPowerPoint_Click(object sender, System.EventArgs e)
		{
			DataGrid1.Columns[10].Visible =false ;
			DataGrid1.Columns[1].Visible =false ;

			string fileName="Client.ppt"; 
			DataGridPowerPointExporter exporter=new DataGridPowerPointExporter(DataGrid1,this.Page); 
			exporter.Export(fileName);
		
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.Columns[10].Visible =false ;	
			DataGrid1.Columns[1].Visible =false ;
			string fileName="Client.doc"; 
			DataGridWordExporter exporter=new DataGridWordExporter(DataGrid1,this.Page); 
			exporter.Export(fileName);
		
		}

		private void ExportExcel_Click(object sender, System.EventArgs e)
		{
			DataGrid1.Columns[10].Visible =false ;
			DataGrid1.Columns[1].Visible =false ;
			
			string fileName="Client.xls"; 
			DataGridExcelExporter exporter=new DataGridExcelExporter(DataGrid1,this.Page); 
			exporter.Export(fileName);
		
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Opens ClientGroup.aspx.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ClientGroup.aspx");
		}

		/// <summary>
		/// Sets DeleteFlag for one client id to the given value. The row stays in the table and
		/// only moves between the two lists that DropDownList1 chooses.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			string SQLstr;

			SQLstr="update Melvovex_StarCRM_Client set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			WebOCRM.include.ADOHelper objADOHelper =new ADOHelper();
			objADOHelper.ExecuteUpdate(SQLstr);
			objADOHelper.Dispose();
		}

		/// <summary>
		/// The role is checked again here because the button's visibility was set only on the first
		/// load and is not itself a check.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{					
				CheckBox ChkDelete=  ((CheckBox)(DataGrid1.Items[i].FindControl("ChkDelete")));						
				TextBox TextBox1=  ((TextBox)(DataGrid1.Items[i].FindControl("TextBox1")));
				if (ChkDelete.Checked)
				{
					// The client id is read from the row's TextBox1 CssClass. A value that is not
					// numeric makes Convert.ToInt32 throw before later rows are processed.
					DoDelete(Convert.ToInt32(TextBox1.CssClass),"Y");	
				}		
			}		
			// Rebinding after the updates drops the flagged rows from the active list. If the last
			// page becomes empty, the clamp in BindDbGrid moves back to the previous page.
			BindDbGrid(
				this.Melvovex_StarCRM_Name  .Text,
				this.Melvovex_StarCRM_Linkman   .Text,
				this.Melvovex_StarCRM_ClinetType.Text,
				this.Melvovex_StarCRM_Character .Text ,
				this.Melvovex_StarCRM_Vocation.Text,
				this.Melvovex_StarCRM_City.Text,
				this.Melvovex_StarCRM_Region.Text,
				this.Melvovex_StarCRM_Phone .Text,
				this.Melvovex_StarCRM_Fax   .Text,
				this.Melvovex_StarCRM_Email .Text,
				this.Melvovex_StarCRM_URL   .Text,
				this.Melvovex_StarCRM_Mproduct.Text);
		}

		/// <summary>
		/// Stores the requested page and rebinds with the same filters, because DataGrid1 here
		/// holds one page of rows per bind.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			
			DataGrid1.CurrentPageIndex =e.NewPageIndex ;
			BindDbGrid(
				this.Melvovex_StarCRM_Name  .Text,
				this.Melvovex_StarCRM_Linkman   .Text,
				this.Melvovex_StarCRM_ClinetType.Text,
				this.Melvovex_StarCRM_Character .Text ,
				this.Melvovex_StarCRM_Vocation.Text,
				this.Melvovex_StarCRM_City.Text,
				this.Melvovex_StarCRM_Region.Text,
				this.Melvovex_StarCRM_Phone .Text,
				this.Melvovex_StarCRM_Fax   .Text,
				this.Melvovex_StarCRM_Email .Text,
				this.Melvovex_StarCRM_URL   .Text,
				this.Melvovex_StarCRM_Mproduct.Text);
	
		
		}

		/// <summary>
		/// This overload matches the EventHandler wired to ImBtAdd.Click and opens the edit page in
		/// add mode.
		/// </summary>
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
				Response.Redirect("ClientEdit.aspx?mode=add" );
		}


	}
}
