/*
 * Edits one leave record on a web form, either adding a new one (query string mode=add) or
 * changing an existing one (any other mode, with the record id in the query string). On first load
 * the page fills its fields from the session or from the database through ReadData. It then turns
 * the submit, copy and approval controls on or off by comparing the session's name, department and
 * role with the loaded record. Submit runs ValidateCustom and then AddData or EditData, which
 * build SQL text with quotes doubled by SqlText and run it through ADOHelper, while copy inserts
 * the current form values as a new row. Print puts the non-empty fields into a two-column
 * DataTable, stores it in session and redirects to a shared print page.
 */
using System;
using System.Collections;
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
	public class LeaveEdit : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_StartTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_EndTime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		/// <summary>
		/// Stored in the table as "Y" when checked and "N" otherwise, like the other two check
		/// boxes.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// When this is checked after loading, submit and copy are disabled for every user,
		/// administrators included.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsChecked;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		/// <summary>
		/// Index 0 sends printing to PrintInfo.aspx; any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKMan;
		
		/// <summary>
		/// Shows the rows returned by Validator.ValidateList when ValidateCustom fails, and is
		/// hidden again once validation passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// The approval fields start disabled for everyone; only the administrator branch
				// below enables them again, and only in edit mode.
				Melvovex_StarCRM_IsChecked.Enabled=false;
				Melvovex_StarCRM_OKTime.Enabled=false;
				Melvovex_StarCRM_OKMan.Enabled=false;

				// Any mode value other than "add", including a missing one, takes the edit path.
				if (Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					// Session["Name"] and Session["Department"] must be set, because calling
					// ToString on a missing session entry throws NullReferenceException.
					Melvovex_StarCRM_Author.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
					Melvovex_StarCRM_Time.Text=DateTime.Now.ToString();
					// A new record has no id yet, so print and copy are disabled in add mode.
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id gives null, which is not equal to "", so ReadData still runs;
					// ReadData itself returns early when the id is not an integer.
					if (Request.QueryString["id"]!="")
						ReadData();

					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员") )
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}	


					// Both buttons are set to disabled here whatever the role check above decided,
					// so only the author/administrator test that follows can enable them again.
					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;
					// For example, the author in the same department gets submit and copy, but an
					// administrator from another department gets neither, because the department
					// must also match.
					if (Session["Name"].ToString()==Melvovex_StarCRM_Author.Text || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						if (Melvovex_StarCRM_Department.Text==Session["Department"].ToString())
						{
							BtSubmit.Enabled=true;
							Btcopy.Enabled=true;
							
							// Only administrators may change the checked flag and the approval
							// time and approver.
							if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{
								Melvovex_StarCRM_IsChecked.Enabled=true;

								Melvovex_StarCRM_OKTime.Enabled=true;
	
								Melvovex_StarCRM_OKMan.Enabled=true;							
							}
						}
					}
					else
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}

					// This runs after the role checks, so an approved record cannot be submitted
					// or copied even by an administrator.
					if (Melvovex_StarCRM_IsChecked.Checked)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;						
					}
				}

				// Each date-picker button is shown only when its text box has a value, because its
				// click handler passes that value on.
				ImageButton1.Visible=(Melvovex_StarCRM_Time.Text!="");
				Imagebutton2.Visible=(Melvovex_StarCRM_StartTime.Text!="");
				ImageButton3.Visible=(Melvovex_StarCRM_EndTime.Text!="");
				ImageButton4.Visible=(Melvovex_StarCRM_OKTime.Text!="");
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
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Each click toggles the panel's visibility, so two clicks bring it back to its
			// previous state.
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// When validation fails the error grid stays visible and nothing is written.
			if (!ValidateCustom()) return;

			// The mode in the query string decides between insert and update, and each check box
			// becomes a "Y" or "N" string. In edit mode Convert.ToInt32 throws FormatException if
			// the id box is empty.
			if (Request.QueryString["mode"]=="add")
				AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,(Melvovex_StarCRM_IsChecked.Checked==true)?("Y"):("N"),(Melvovex_StarCRM_IsPublic.Checked==true)?("Y"):("N"),(DeleteFlag.Checked==true)?("Y"):("N"));
			else
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,(Melvovex_StarCRM_IsChecked.Checked==true)?("Y"):("N"),(Melvovex_StarCRM_IsPublic.Checked==true)?("Y"):("N"),(DeleteFlag.Checked==true)?("Y"):("N"));
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			// Copying is allowed only when the permission check passes for the current record id.
			// The new row keeps every form value, including author, approval fields and flags.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_Leave",Melvovex_StarCRM_Id.Text))
			{
				Msg.Text="无权复制该记录";
				return;
			}

			AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,(Melvovex_StarCRM_IsChecked.Checked==true)?("Y"):("N"),(Melvovex_StarCRM_IsPublic.Checked==true)?("Y"):("N"),(DeleteFlag.Checked==true)?("Y"):("N"));
			Msg.Text="已成功复制记录";
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			//打印表格内容

			DataTable MelvovexPrint=new DataTable();
			// The table has two string columns, a description and its value, and each block below
			// adds one row per field.
			MelvovexPrint.Columns.Add(new DataColumn("描述",typeof(string)));
			MelvovexPrint.Columns.Add(new DataColumn("对应值",typeof(string)));

			DataRow MelvovexPrintRow;

		// A row is added only when its field is non-empty, so blank fields are left out of the
		// printout; the order of these blocks is the order of the rows.
		if (Melvovex_StarCRM_Id.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "编号";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Id.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Type.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "请假类型";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Type.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Title.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "请假事由";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Title.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Author.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "申请人";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Author.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Time.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "申请日期";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Time.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_StartTime.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "请假开始时间";
			MelvovexPrintRow[1]=Melvovex_StarCRM_StartTime.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_EndTime.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "请假结束时间";
			MelvovexPrintRow[1]=Melvovex_StarCRM_EndTime.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Department.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "所在部门";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Department.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_OKTime.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "批准日期";
			MelvovexPrintRow[1]=Melvovex_StarCRM_OKTime.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_OKMan.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "批准人";
			MelvovexPrintRow[1]=Melvovex_StarCRM_OKMan.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}

		if (Melvovex_StarCRM_Info.Text!="")
		{
			MelvovexPrintRow = MelvovexPrint.NewRow();
			MelvovexPrintRow[0] = "详情";
			MelvovexPrintRow[1]=Melvovex_StarCRM_Info.Text;
			MelvovexPrint.Rows.Add(MelvovexPrintRow);
		}


			// The table and the title are left in session before the redirect, so the target page
			// has to read them from there.
			Session["PrintInfo"]=MelvovexPrint;

			Session["title"]="请假登记表";


			// Response.Redirect(string) ends the current request, so neither branch continues past
			// its call.
			if (PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Returns to the leave list page without saving anything.
			Response.Redirect("Leave.aspx");
		}

		private void ReadData()//修改时读取该记录的原始信息
		{
			string sqlstr="";
			string Melvovex_StarCRM_Id4 =  Request.QueryString["id"];

			int ReadId;
			// A non-integer id returns without filling any field, so the form stays empty.
			// Building the SQL from the parsed int keeps the id text numeric.
			if (!int.TryParse(Melvovex_StarCRM_Id4, out ReadId)) return;

			sqlstr="select * from  [Melvovex_StarCRM_Leave] where  Melvovex_StarCRM_Id="+ReadId +"";

			try
			{
				ADOHelper hlpr=new ADOHelper();//创建ADO辅助对象
				OleDbDataReader MyDataReader=hlpr.ExecuteRead(sqlstr);//执行查询，返回一个只读的数据流
				
				// If several rows share the id the last one fills the form; if none match, the
				// fields stay as they were.
				while(MyDataReader.Read())
				{
					Melvovex_StarCRM_Id.Text=MyDataReader["Melvovex_StarCRM_Id"].ToString();//请假编号
					Melvovex_StarCRM_Type.Text=MyDataReader["Melvovex_StarCRM_Type"].ToString();//请假类型
					Melvovex_StarCRM_Title.Text=MyDataReader["Melvovex_StarCRM_Title"].ToString();//请假事由
					Melvovex_StarCRM_Author.Text=MyDataReader["Melvovex_StarCRM_Author"].ToString();//申请人

					Melvovex_StarCRM_Time.Text=MyDataReader["Melvovex_StarCRM_Time"].ToString();//申请日期
					Melvovex_StarCRM_StartTime.Text=MyDataReader["Melvovex_StarCRM_StartTime"].ToString();//请假开始时间
					Melvovex_StarCRM_EndTime.Text=MyDataReader["Melvovex_StarCRM_EndTime"].ToString();//请假结束时间
					Melvovex_StarCRM_Department.Text=MyDataReader["Melvovex_StarCRM_Department"].ToString();//所在部门
					Melvovex_StarCRM_OKTime.Text=MyDataReader["Melvovex_StarCRM_OKTime"].ToString();//批准日期
					Melvovex_StarCRM_OKMan.Text=MyDataReader["Melvovex_StarCRM_OKMan"].ToString();//批准人
					Melvovex_StarCRM_Info.Text=MyDataReader["Melvovex_StarCRM_Info"].ToString();//详情

					// An administrator who opens a record with no approver gets their own name and
					// the current time filled in as approver. These values reach the database only
					// when the form is submitted.
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员") && MyDataReader["Melvovex_StarCRM_OKMan"].ToString()=="")
					{
						Melvovex_StarCRM_OKMan.Text=Session["Name"].ToString();
						Melvovex_StarCRM_OKTime.Text=DateTime.Now.ToString();	
					}

					// Any value other than "Y", including DBNull, which ToString turns into "",
					// leaves the box unchecked.
					if ("Y"==MyDataReader["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}

					if ("Y"==MyDataReader["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}

					if ("Y"==MyDataReader["Melvovex_StarCRM_IsChecked"].ToString())
					{
						Melvovex_StarCRM_IsChecked.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked=false;
					}

				}
				MyDataReader.Close();
				hlpr.Dispose();
			}
			catch(Exception Exp)
			{
				// Errors, including a missing RoleCode session entry, are shown as text in Msg
				// instead of stopping the page.
				Msg.Text=Exp.Message;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil. Null becomes an empty string.
		/// </summary>
		private static string SqlText(string Value)//转义SQL字符串中的单引号
		{
			return (Value==null)?(""):(Value.Replace("'","''"));
		}

		private void AddData(string Melvovex_StarCRM_Type1,string Melvovex_StarCRM_Title1,string Melvovex_StarCRM_Author1,string Melvovex_StarCRM_Time1,string Melvovex_StarCRM_StartTime1,string Melvovex_StarCRM_EndTime1,string Melvovex_StarCRM_Info1,string Melvovex_StarCRM_Department1,string Melvovex_StarCRM_OKTime1,string Melvovex_StarCRM_OKMan1,string Melvovex_StarCRM_IsChecked1,string Melvovex_StarCRM_IsPublic1,string DeleteFlag1)//增加记录
		{
			ADOHelper hlpr=new ADOHelper();//创建ADO辅助对象

			string sqlstr;
			// Every value, dates included, is written as quoted text, and the id column is not
			// listed, so the database supplies it. The flag arguments are inserted as given; the
			// callers in this page pass only "Y" or "N".
			sqlstr="insert into Melvovex_StarCRM_Leave(Melvovex_StarCRM_Type,Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,Melvovex_StarCRM_Time,Melvovex_StarCRM_StartTime,Melvovex_StarCRM_EndTime,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_OKTime,Melvovex_StarCRM_OKMan,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_StarCRM_Type1)+"','"+SqlText(Melvovex_StarCRM_Title1)+"','"+SqlText(Melvovex_StarCRM_Author1)+"','"+SqlText(Melvovex_StarCRM_Time1)+"','"+SqlText(Melvovex_StarCRM_StartTime1)+"','"+SqlText(Melvovex_StarCRM_EndTime1)+"','"+SqlText(Melvovex_StarCRM_Info1)+"','"+SqlText(Melvovex_StarCRM_Department1)+"','"+SqlText(Melvovex_StarCRM_OKTime1)+"','"+SqlText(Melvovex_StarCRM_OKMan1)+"','"+Melvovex_StarCRM_IsChecked1+"','"+Melvovex_StarCRM_IsPublic1+"','"+DeleteFlag1+"')";			

			hlpr.ExecuteUpdate(sqlstr);//执行添加记录操作
			hlpr.Dispose();
			Msg.Text="已成功添加记录";
		}
		private void EditData(int Melvovex_StarCRM_Id2,string Melvovex_StarCRM_Type2,string Melvovex_StarCRM_Title2,string Melvovex_StarCRM_Author2,string Melvovex_StarCRM_Time2,string Melvovex_StarCRM_StartTime2,string Melvovex_StarCRM_EndTime2,string Melvovex_StarCRM_Info2,string Melvovex_StarCRM_Department2,string Melvovex_StarCRM_OKTime2,string Melvovex_StarCRM_OKMan2,string Melvovex_StarCRM_IsChecked2,string Melvovex_StarCRM_IsPublic2,string DeleteFlag2)//修改记录
		{
			// The permission check comes before any SQL, so a refused edit leaves the row
			// unchanged and only sets Msg.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_Leave",Melvovex_StarCRM_Id2.ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper hlpr=new ADOHelper();//创建ADO辅助对象
			string sqlstr;
			// Every column except the id is overwritten, so the whole form state replaces the
			// stored row. The int id is appended without quotes in the where clause.
			sqlstr="update Melvovex_StarCRM_Leave set Melvovex_StarCRM_Type='"+SqlText(Melvovex_StarCRM_Type2)+"'"
				+",Melvovex_StarCRM_Title='"+SqlText(Melvovex_StarCRM_Title2)+"'"
				+",Melvovex_StarCRM_Author='"+SqlText(Melvovex_StarCRM_Author2)+"'"
				+",Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time2)+"'"
				+",Melvovex_StarCRM_StartTime='"+SqlText(Melvovex_StarCRM_StartTime2)+"'"
				+",Melvovex_StarCRM_EndTime='"+SqlText(Melvovex_StarCRM_EndTime2)+"'"
				+",Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department2)+"'"
				+",Melvovex_StarCRM_OKMan='"+SqlText(Melvovex_StarCRM_OKMan2)+"'"
				+",Melvovex_StarCRM_OKTime='"+SqlText(Melvovex_StarCRM_OKTime2)+"'"
				+",Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info2)+"'"
				+",Melvovex_StarCRM_IsChecked='"+Melvovex_StarCRM_IsChecked2+"'"
				+",Melvovex_StarCRM_IsPublic='"+Melvovex_StarCRM_IsPublic2+"'"
				+",DeleteFlag='"+DeleteFlag2+"'"
				+" where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id2+"";

			hlpr.ExecuteUpdate(sqlstr);//执行修改记录操作
			hlpr.Dispose();

			Msg.Text="已成功修改记录";
		}
		
		/// <summary>
		/// Returns true only when Validator.ValidateList gives back an empty table of problems.
		/// Otherwise the problems are bound to DGValidate.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList ValidateList= new ArrayList();

			//验证输入数据是否正确
			ValidateList.Add(new ValidateInfo("请假事由", Melvovex_StarCRM_Title.Text, CheckType.IsNotEmpty) );
			// The application time, start time and end time are each checked with
			// CheckType.IsDate, and the start time is also checked for being non-empty.
			ValidateList.Add(new ValidateInfo("发表日期", Melvovex_StarCRM_Time.Text, CheckType.IsDate) );
			ValidateList.Add(new ValidateInfo("请假开始时间", Melvovex_StarCRM_StartTime.Text, CheckType.IsDate) );
			ValidateList.Add(new ValidateInfo("请假结束时间", Melvovex_StarCRM_EndTime.Text, CheckType.IsDate) );
			ValidateList.Add(new ValidateInfo("请假开始时间", Melvovex_StarCRM_StartTime.Text, CheckType.IsNotEmpty) );

			DataTable dtInvalid = Validator.ValidateList(ValidateList);
			if(dtInvalid.Rows.Count > 0)
			{
				DGValidate.DataSource = dtInvalid.DefaultView;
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

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the field's current text to TimePast.aspx as the StrTime query value, wrapped
			// in single quotes. The three handlers below do the same for their own fields.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_StartTime.Text+"'");
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_EndTime.Text+"'");
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_OKTime.Text+"'");
		}



}
}
