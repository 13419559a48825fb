/*
 * Lists rows of the Melvovex_StarCRM_Service table in a paged DataGrid. BindDbGrid builds the
 * query from the recycle-bin choice in DropDownList1, a visibility rule (public or owned by the
 * session user), each non-empty filter box and an optional Client query string. Page_Load binds
 * once and shows the add and delete controls by role. Search, paging and delete all rebind with
 * the filter text currently in the boxes. Delete does not remove rows; it sets DeleteFlag to 'Y'
 * so they move to the recycle-bin view.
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
namespace WebOCRM.Crm
{
	public class Service : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_CoName;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Way;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles single quotes so filter text stays inside its quoted literal; a null value
			// becomes empty when concatenated.
			return value==null ? null : value.Replace("'","''");
		}

		#region 绑定数据源
		#region 绑定数据源
		private void BindDbGrid(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_CoName, string Melvovex_StarCRM_Type, string Melvovex_StarCRM_Way, string Melvovex_StarCRM_Title, string Melvovex_StarCRM_Linkman, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_Client)
		{
			string strsql;
			// Index 0 lists live rows (DeleteFlag='N') and any other index lists the recycle bin;
			// either way a row shows only if it is public or its name matches Session["Name"].
			if(DropDownList1.SelectedIndex==0)
			{
				strsql="select * from Melvovex_StarCRM_Service where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Name='"+SqlText(Session["Name"].ToString())+"' )";
			}
			else
			{
				strsql="select * from Melvovex_StarCRM_Service where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Name='"+SqlText(Session["Name"].ToString())+"' )";
			}
			// Each non-empty filter adds an AND with a LIKE '%text%' substring match, so filters
			// narrow the result together.
			if(Melvovex_StarCRM_Name!=string.Empty && Melvovex_StarCRM_Name!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Name like '%"+SqlText(Melvovex_StarCRM_Name)+"%'" ;
			}
			if(Melvovex_StarCRM_Info!=string.Empty && Melvovex_StarCRM_Info!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Info like '%"+SqlText(Melvovex_StarCRM_Info)+"%'" ;
			}
			if(Melvovex_StarCRM_Time!=string.Empty && Melvovex_StarCRM_Time!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Time like '%"+SqlText(Melvovex_StarCRM_Time)+"%'" ;
			}
			if(Melvovex_StarCRM_CoName!=string.Empty && Melvovex_StarCRM_CoName!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_CoName like '%"+SqlText(Melvovex_StarCRM_CoName)+"%'" ;
			}
			if(Melvovex_StarCRM_Type!=string.Empty && Melvovex_StarCRM_Type!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Type like '%"+SqlText(Melvovex_StarCRM_Type)+"%'" ;
			}
			if(Melvovex_StarCRM_Way!=string.Empty && Melvovex_StarCRM_Way!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Way like '%"+SqlText(Melvovex_StarCRM_Way)+"%'" ;
			}
			if(Melvovex_StarCRM_Linkman!=string.Empty && Melvovex_StarCRM_Linkman!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Linkman like '%"+SqlText(Melvovex_StarCRM_Linkman)+"%'" ;
			}
			if(Melvovex_StarCRM_Title!=string.Empty && Melvovex_StarCRM_Title!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Title like '%"+SqlText(Melvovex_StarCRM_Title)+"%'" ;
			}
			if(Melvovex_StarCRM_Client!=string.Empty && Melvovex_StarCRM_Client!=null )
			{
				strsql=strsql+ " AND Melvovex_StarCRM_Client like '%"+SqlText(Melvovex_StarCRM_Client)+"%'" ;
			}
			// The Client query string adds an exact match, on top of any LIKE filter on the same
			// column.
			string Client = Request.QueryString["Client"];
			if(Client!=string.Empty && Client != null)
			{
				strsql += " AND Melvovex_StarCRM_Client = '" + SqlText(Client) + "'";
			}
			strsql=strsql+" order by Melvovex_StarCRM_Id desc";
			ADOHelper db=new ADOHelper();
			DataSet ds=db.ExecuteGet(strsql);
			db.Dispose();
			// Page size comes from Session["PageSizeB"] and must be set before the clamp below
			// uses it.
			DataGrid1.PageSize = Convert.ToInt32(Session ["PageSizeB"].ToString());
			// Pulls the page index back when it points past the data, e.g. 25 rows at 10 per page
			// with index 3: 30>=25, so the index becomes 24/10 = 2, the last page; with 0 rows it
			// becomes 0.
			if (DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=Math.Max(0,ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize;
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}


		#endregion

		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Added on every request so the browser asks for confirmation; cancelling stops the
			// postback.
			BtnDelete.Attributes["OnClick"] ="{return confirm('确定要将选择项放进回收站？');}";
			if(!IsPostBack) 
			{
				this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Type.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_Title.Text, Melvovex_StarCRM_Linkman.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Client.Text);
				// Counts only the rows on the current page, not the whole result.
				Lgrid.Text="当前页有"+this.DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+this.DataGrid1.PageSize.ToString()+"条记录/每页";
				for(int i=0; i<=this.DataGrid1.Items.Count-1; i++) 
				{
					CheckBox chk;
					TextBox txtDel;
					chk=(CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete");
					txtDel=(TextBox)this.DataGrid1.Items[i].FindControl("TextBox1");
					// A row's checkbox starts ticked when its hidden TextBox1 carries "Y" in
					// AccessKey; this runs only on the first load.
					if(txtDel.AccessKey=="Y") 
					{
						chk.Checked=true;
					}
				}
				// Controls start hidden for everyone; admins get delete, add and grid column 8,
				// and the 操作员 and 录入员 roles get add only.
				BtnDelete.Visible =false;
				ImBtAdd.Visible = false;
				DataGrid1.Columns[8].Visible = false;
				if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					BtnDelete.Visible =true;
					ImBtAdd.Visible = true;
					DataGrid1.Columns[8].Visible = true;
				}
				if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"操作员") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
				{
					ImBtAdd.Visible = true;
				}
			}
		}

		#region Web Form 设计器生成的代码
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
			// A new search starts again from the first page.
			this.DataGrid1.CurrentPageIndex = 0;
			BindDbGrid(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Type.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_Title.Text, Melvovex_StarCRM_Linkman.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Client.Text);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = (! Panel1.Visible);
			if(Panel1.Visible == true)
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

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ServiceCal.aspx");
		}
		#region 删除数据
		/// <summary>
		/// Writes YorN into DeleteFlag for one id; the id is an int, so it is concatenated without
		/// quotes.
		/// </summary>
		private void DoDelete(int id, string YorN) 
		{
			ADOHelper odh=new ADOHelper();
			string strsql="update Melvovex_StarCRM_Service set DeleteFlag='"+YorN+"' where Melvovex_StarCRM_Id="+id+"";
			odh.ExecuteUpdate(strsql);
			odh.Dispose();
		}
		#endregion

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			//删除只给管理员，与加载时启用按钮的规则相同
			if (!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				return;
			}
			for( int i=0;i<=DataGrid1.Items.Count-1;i++) 
			{
				CheckBox chk;
				TextBox txtDel;
				chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				txtDel=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(chk.Checked) 
				{
					// The row id is read from TextBox1's CssClass and must parse as an integer.
					DoDelete(Convert.ToInt32(txtDel.CssClass),"Y");
				}
			}
			// Rebinding drops flagged rows from the live view, and the clamp in BindDbGrid moves
			// back a page if the current one is now empty.
			BindDbGrid(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Type.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_Title.Text, Melvovex_StarCRM_Linkman.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Client.Text);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// Rebinds with the text now in the filter boxes, which may differ from the last
			// search.
			BindDbGrid(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Type.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_Title.Text, Melvovex_StarCRM_Linkman.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Client.Text);
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			// Opens the edit page in add mode.
			Response.Redirect("ServiceEdit.aspx?mode=add");
		}
	}
}
