/*
 * Adds, edits, copies and prints a single Melvovex_StarCRM_NeedMoney record. With mode=add in the
 * query string the form starts blank, prefilled from the session. Any other mode loads the record
 * named by id and then decides from role, author and department whether saving and copying are
 * allowed; approved records stay locked. Submit and copy first run ValidateCustom. They then
 * insert through AddData or update through EditData, both quoting text with SqlText, and copy and
 * edit first ask GlobalWebData.CanChangeRequest. Printing gathers the non-empty fields into a
 * table in Session and redirects to a print page.
 */
using System;
using System.Data;
using WebOCRM.include;

using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOCRM.Office
{
	public class NeedMoneyEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKMan;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsChecked;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		/// <summary>
		/// Doubles single quotes so text can be embedded in a quoted SQL literal; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// The approval fields start disabled on first load and are enabled only on the
		/// administrator branch below.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				Melvovex_StarCRM_IsChecked.Enabled = false;
				Melvovex_StarCRM_OKTime.Enabled = false;
				Melvovex_StarCRM_OKMan.Enabled = false;

				// A new record takes author, department and the current time from the session and
				// clock. Print and copy are off because nothing is saved yet, and submit is off
				// for read-only users.
				if(Request.QueryString["mode"] == "add")
				{
					BtSubmit.Text= "添加记录";
					Melvovex_StarCRM_Author.Text = Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text = Session["Department"].ToString();
					Melvovex_StarCRM_Time.Text= System.DateTime.Now.ToString();
					BtPrint.Enabled =false;
					Btcopy.Enabled =false;
					BtSubmit.Enabled = !GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id yields null, not an empty string, so ReadData still runs; its
					// TryParse then leaves the id at 0.
					if(Request.QueryString["id"] != "")
					{
						ReadData();
					}
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						Btcopy.Enabled = false;
						BtSubmit.Enabled = false;
					}
					// Both buttons are switched off here, and only the block below turns them on.
					// That happens when the user is the author or an administrator and the
					// record's department equals the session department; administrators then also
					// get the approval fields.
					Btcopy.Enabled = false;
					BtSubmit.Enabled = false;
					if(Session["Name"].ToString()==Melvovex_StarCRM_Author.Text || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						if(Melvovex_StarCRM_Department.Text==Session["Department"].ToString())
						{
							BtSubmit.Enabled = true;
							Btcopy.Enabled = true;
							if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{	Melvovex_StarCRM_IsChecked.Enabled = true;
								Melvovex_StarCRM_OKTime.Enabled = true;
								Melvovex_StarCRM_OKMan.Enabled = true;
							}
						}
					}
					else
					{
						Btcopy.Enabled = false;
						BtSubmit.Enabled = false;
					}
					//已经批准过的不可以修改
					if(Melvovex_StarCRM_IsChecked.Checked)
					{
						BtSubmit.Enabled = false;
						Btcopy.Enabled = false;
					}
				}
				// The date icons appear only when there is a time to pass to TimePast.aspx.
				ImageButton1.Visible = Melvovex_StarCRM_Time.Text!=""?true:false;
				ImageButton4.Visible = Melvovex_StarCRM_OKTime.Text!=""?true:false;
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Shows or hides Panel1.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}

		/// <summary>
		/// Shows or hides Panel3, which the edit branch of Page_Load makes visible.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible;
		}

		/// <summary>
		/// Validation runs first and stops the save on any failure. Checkboxes are stored as Y or
		/// N. The add path re-checks the read-only role because a post-back can arrive regardless
		/// of button state.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom())
				return;
			if(Request.QueryString["mode"] =="add")
			{
				if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					Msg.Text="只读用户不能添加记录";
					return;
				}
				AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text
					,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text
					,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
					Melvovex_StarCRM_OKTime.Text
					,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N"
					,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				
			}
			else
			{
				// The id box is filled by ReadData, so an empty box here makes Convert.ToInt32
				// throw.
				this.EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text
					,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text
					,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
					Melvovex_StarCRM_OKTime.Text
					,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N"
					,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
		}

		/// <summary>
		/// Copying inserts a new row from the current field values, but only after CanChangeRequest
		/// accepts the id of the record being copied.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom())
				return;
			if(!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_NeedMoney",Melvovex_StarCRM_Id.Text))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text
				,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text
				,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
				Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,
				Melvovex_StarCRM_IsChecked.Checked?"Y":"N"
				,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";					
		}

		/// <summary>
		/// Builds a two-column table of label and value, adding a row only for each non-empty
		/// field, so the row count varies. The table and a title go into Session for the target
		/// page; PrintList index 0 redirects to PrintInfo.aspx and any other index to
		/// PrintInfoWord.aspx.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable objTable = new DataTable();
			objTable.Columns.Add(new DataColumn("描述",typeof(string)));
			objTable.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow NewRow;
			if(Melvovex_StarCRM_Id.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="编号";
				NewRow[1]=Melvovex_StarCRM_Id.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Type.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="申请用款类型";
				NewRow[1]=Melvovex_StarCRM_Type.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Title.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="申请用款事由";
				NewRow[1]=Melvovex_StarCRM_Title.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Author.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="申请人";
				NewRow[1]=Melvovex_StarCRM_Author.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Time.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="申请日期";
				NewRow[1]=Melvovex_StarCRM_Time.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Department.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="所在部门";
				NewRow[1]=Melvovex_StarCRM_Department.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_OKTime.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="批准日期";
				NewRow[1]=Melvovex_StarCRM_OKTime.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_OKMan.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="批准人";
				NewRow[1]=Melvovex_StarCRM_OKMan.Text; 
				objTable.Rows.Add(NewRow);
			}
			if(Melvovex_StarCRM_Info.Text!="")
			{
				NewRow = objTable.NewRow();
				NewRow[0]="详情";
				NewRow[1]=Melvovex_StarCRM_Info.Text; 
				objTable.Rows.Add(NewRow);
			}
			Session["PrintInfo"]=objTable;
			Session["title"]="申请用款登记表";
			if(PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		/// <summary>
		/// Returns to the list page.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("NeedMoney.aspx");
		}

		/// <summary>
		/// A non-numeric or missing id parses to 0. Each matching row overwrites the controls, so
		/// with several matches the last one wins. Any exception is shown in Msg instead of being
		/// thrown.
		/// </summary>
		private void ReadData()
		{
			string strSQL ="";

			int Id;
			int.TryParse(Request.QueryString["id"], out Id);

			strSQL = "select * from  [Melvovex_StarCRM_NeedMoney] where  Melvovex_StarCRM_Id="+Id;
			try
			{
				ADOHelper dbHelper=new ADOHelper();
				System.Data.OleDb.OleDbDataReader objReader=dbHelper.ExecuteRead(strSQL);
				while(objReader.Read())
				{
					Melvovex_StarCRM_Id.Text = objReader["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Type.Text = objReader["Melvovex_StarCRM_Type"].ToString();
					Melvovex_StarCRM_Title.Text = objReader["Melvovex_StarCRM_Title"].ToString();
					Melvovex_StarCRM_Author.Text = objReader["Melvovex_StarCRM_Author"].ToString();
					Melvovex_StarCRM_Time.Text = objReader["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_Department.Text = objReader["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_OKTime.Text = objReader["Melvovex_StarCRM_OKTime"].ToString();
					Melvovex_StarCRM_OKMan.Text = objReader["Melvovex_StarCRM_OKMan"].ToString();
					Melvovex_StarCRM_Info.Text = objReader["Melvovex_StarCRM_Info"].ToString();
					//加条件，如果当前用户是管理员且准许人为空就填写
					if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员") && objReader["Melvovex_StarCRM_OKMan"].ToString()=="")
					{
						// An administrator opening a record with no approver gets their own name
						// and the current time filled in, so saving records them as approver.
						Melvovex_StarCRM_OKMan.Text = Session["Name"].ToString();
						Melvovex_StarCRM_OKTime.Text= System.DateTime.Now.ToString();
					}

					// Only an exact Y checks a box; any other stored value, including null, leaves
					// it unchecked.
					if("Y" == objReader["DeleteFlag"].ToString()) 
					{
						DeleteFlag.Checked = true;
					}
					else
					{
						DeleteFlag.Checked = false;
					}
					if("Y" == objReader["Melvovex_StarCRM_IsPublic"].ToString()) 
					{
						Melvovex_StarCRM_IsPublic.Checked = true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked = false;
					}
					if("Y" == objReader["Melvovex_StarCRM_IsChecked"].ToString()) 
					{
						Melvovex_StarCRM_IsChecked.Checked = true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked = false;
					}

				}
				objReader.Close();
				dbHelper.Dispose();
			}
			catch(Exception Exp)
			{
				Msg.Text= Exp.Message;
			}
		}

		/// <summary>
		/// All eleven values, including times and Y/N flags, are written as quoted text literals
		/// after SqlText escaping. The success message is set only if ExecuteUpdate returns without
		/// throwing.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Title,
			string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,
			string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,
			string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,
			string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			ADOHelper dbHelper=new ADOHelper();
			string strSQL = "insert into Melvovex_StarCRM_NeedMoney(Melvovex_StarCRM_Type,Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,Melvovex_StarCRM_Time,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_OKTime,Melvovex_StarCRM_OKMan,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('" + SqlText(Melvovex_StarCRM_Type) + "','" + SqlText(Melvovex_StarCRM_Title)  + "','" + SqlText(Melvovex_StarCRM_Author)  + "','" + SqlText(Melvovex_StarCRM_Time) + "','"  + SqlText(Melvovex_StarCRM_Info) + "','" + SqlText(Melvovex_StarCRM_Department) + "','"  + SqlText(Melvovex_StarCRM_OKTime) + "','" + SqlText(Melvovex_StarCRM_OKMan)  + "','" + SqlText(Melvovex_StarCRM_IsChecked) + "','"  + SqlText(Melvovex_StarCRM_IsPublic) + "','"+ SqlText(DeleteFlag) +"')";

			dbHelper.ExecuteUpdate(strSQL);
			dbHelper.Dispose();
			Msg.Text="已成功添加记录";					
		}

		/// <summary>
		/// The permission check comes first and leaves the row untouched when refused. The int id
		/// goes unquoted into the where clause, and every column is overwritten with the form's
		/// values.
		/// </summary>
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Title,
			string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,
			string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,
			string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,
			string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			if(!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_NeedMoney",Melvovex_StarCRM_Id.ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper dbHelper=new ADOHelper();
			string strSQL;
			strSQL = "update Melvovex_StarCRM_NeedMoney set Melvovex_StarCRM_Type='"+SqlText(Melvovex_StarCRM_Type)+"'";
			strSQL = strSQL+ ",Melvovex_StarCRM_Title='"+SqlText(Melvovex_StarCRM_Title)+"',Melvovex_StarCRM_Author='"+SqlText(Melvovex_StarCRM_Author)+"'";
			strSQL = strSQL+ ",Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"'";
			strSQL = strSQL+ ",Melvovex_StarCRM_OKMan='"+SqlText(Melvovex_StarCRM_OKMan)+"',Melvovex_StarCRM_OKTime='"+SqlText(Melvovex_StarCRM_OKTime)+"'";
			strSQL = strSQL+ ",Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsChecked='"+SqlText(Melvovex_StarCRM_IsChecked)+"'";
			strSQL = strSQL+ ",Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"'";
			strSQL = strSQL+ " where Melvovex_StarCRM_Id=" +Melvovex_StarCRM_Id+"" ;

			dbHelper.ExecuteUpdate(strSQL);
			dbHelper.Dispose();
			Msg.Text="已成功修改记录";					
		}

		#region 表单验证
		/// <summary>
		/// Checks that the title is non-empty and the time parses as a date. Validator returns one
		/// row per failure; any rows are shown in DGValidate and the method returns false,
		/// otherwise the grid is hidden and true is returned.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList arrInfo = new ArrayList();
			//申请用款事由
			arrInfo.Add(new ValidateInfo("申请用款事由",Melvovex_StarCRM_Title.Text,CheckType.IsNotEmpty));
			//申请日期
			arrInfo.Add(new ValidateInfo("发表日期",Melvovex_StarCRM_Time.Text,CheckType.IsDate));
			DataTable objTable = Validator.ValidateList(arrInfo);
			if(objTable.Rows.Count > 0)
			{
				DGValidate.DataSource = objTable.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible = true;
				return false;
			}
			else
			{
				DGValidate.Visible = false;
				return true;
			}
		}
		#endregion

		/// <summary>
		/// The time is wrapped in single quotes inside the StrTime query value.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");
		}

		/// <summary>
		/// Same as ImageButton1_Click but passes the approval time.
		/// </summary>
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_OKTime.Text+"'");
		}
	}
}
