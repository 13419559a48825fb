/*
 * Shows one row of the Melvovex_StarCRM_Task table for adding, viewing or editing, and gates each
 * field on who the session user is. On the first request, Page_Load reads the "mode" query value.
 * In edit mode it calls ReadData to fill the controls from the row named by "id", locks
 * everything, and then reopens fields when Session["Name"] matches the receiver (Employee box) or
 * the issuer (From box). Submit and copy first pass ValidateCustom, then call AddData or EditData,
 * which build SQL text with Quote and run it through ADOHelper. EditData and Btcopy_Click check
 * the stored row's owners again before writing. Print stores a two-column DataTable in Session and
 * redirects to a print page.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;

namespace WebOCRM.Employee
{
	public class PlanEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key filled by ReadData; BtSubmit_Click parses it with Convert.ToInt32
		/// in edit mode, and Btcopy_Click passes its text to GlobalWebData.StoredRecord.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_From;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		/// <summary>
		/// Saved as "Y" or "N"; ReadData checks it only when the stored value is exactly "Y".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// Rich text editor for the task body; in edit mode it is hidden for the receiver, who sees
		/// the same text in Labelinfo instead.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Value;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_StartTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_EndTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Percent;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Problem;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Only EditData writes this flag; AddData has no column for it, so add and copy never set
		/// it from this page.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsChecked;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		/// <summary>
		/// Loaded from and saved to the Melvovex_StarCRM_TO column, and compared with
		/// Session["Name"] to decide receiver rights.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.ImageButton ImageEmployee;
		protected System.Web.UI.WebControls.ImageButton ImageClient;
		protected System.Web.UI.WebControls.ImageButton ImageLinkman;
		protected System.Web.UI.WebControls.Label Labelinfo;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// Stamped with the current time when the receiver opens the record, so a save by the
		/// receiver records when they wrote.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_WriteTime;
		/// <summary>
		/// Index 0 selects the HTML print page; any other index selects the Word print page.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Bound to the error table from Validator.ValidateList and shown only when validation
		/// fails.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		
		/// <summary>
		/// All setup runs on the first request only; on postbacks, enabled and visible states come
		/// back from view state, so rules changed here take effect just on a fresh load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{	
				// Session["Css"] and later Session["Name"] must be set; a missing entry makes
				// ToString throw NullReferenceException.
				Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString() ;
				// Only the exact value "add" selects add mode; any other value, including a
				// missing one, falls to edit mode.
				if (Request.QueryString["mode"]== "add")
				{
					
					BtSubmit.Text = "添加记录";
					BtPrint.Enabled = false;
					Btcopy.Enabled=false;
					// A new task defaults to the current user as issuer and the current time as
					// its time.
					Melvovex_StarCRM_From.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Time.Text=DateTime.Now.ToString();
					// In add mode the receiver-only fields (progress and problem) and the
					// IsChecked box are off, because no receiver has worked on the task yet.
					Melvovex_StarCRM_IsChecked.Visible=false;
					Label1.Enabled=false;
					Melvovex_StarCRM_Percent.Enabled=false;
					Label2.Enabled=false;
					Melvovex_StarCRM_Problem.Enabled=false;
				}
				else
				{
					BtSubmit.Text = "修改记录";
					
					Panel3.Visible=true;
					// A missing id gives null, which also passes this test; ReadData then parses
					// it as 0.
					if (Request.QueryString["id"] !=""){
						ReadData();
					}
					// Every field is locked first, and the two ownership checks below reopen only
					// what that role may change, so the result depends on their order.
					BtSubmit.Enabled=false;
					Btcopy.Enabled=false;
					Label6.Enabled=false;
					Label4.Enabled=false;
					Label7.Enabled=false;
					Label5.Enabled=false;
					Label10.Enabled=false;
					Label8.Enabled=false;
					Label13.Enabled=false;
					Label9.Enabled=false;
					Label11.Enabled=false;
					Label12.Enabled=false;
					Melvovex_StarCRM_IsPublic.Enabled=false;
					DeleteFlag.Enabled=false;
					Panel3.Enabled=false;
					Melvovex_StarCRM_Linkman.Enabled=false;
					Melvovex_StarCRM_Client.Enabled=false;
					Melvovex_StarCRM_EndTime.Enabled=false;
					Melvovex_StarCRM_StartTime.Enabled=false;
					Melvovex_StarCRM_Prior.Enabled=false;
					Melvovex_StarCRM_Time.Enabled=false;
					Melvovex_StarCRM_Employee.Enabled=false;
					Melvovex_StarCRM_From.Enabled=false;
					Melvovex_StarCRM_Value.Enabled=false;
					Melvovex_StarCRM_Name.Enabled=false;
					Labelinfo.Visible=false;
					// The receiver may fill in progress and problem and submit, but sees the body
					// only as a label; WriteTime is reset to now.
					if(Session["Name"].ToString()==Melvovex_StarCRM_Employee.Text){
						Label1.Enabled=true;
						Melvovex_StarCRM_Percent.Enabled=true;
						Label2.Enabled=true;
						Melvovex_StarCRM_Problem.Enabled=true;
						BtSubmit.Enabled=true;
						Labelinfo.Visible=true;
						Melvovex_StarCRM_Info.Visible=false;
						Melvovex_StarCRM_WriteTime.Text=DateTime.Now.ToString();
					}
					// Runs after the receiver check, so a user who is both issuer and receiver
					// ends with progress and problem disabled. That user still sees Labelinfo
					// instead of the editor and keeps the new WriteTime from the block above.
					if(Session["Name"].ToString()==Melvovex_StarCRM_From.Text){
						Label1.Enabled=false;
						Melvovex_StarCRM_Percent.Enabled=false;
						Label2.Enabled=false;
						Melvovex_StarCRM_Problem.Enabled=false;
						Label6.Enabled=true;
						Label4.Enabled=true;
						Label7.Enabled=true;
						Label5.Enabled=true;
						Label10.Enabled=true;
						Label8.Enabled=true;
						Label13.Enabled=true;
						Label9.Enabled=true;
						Label11.Enabled=true;
						Label12.Enabled=true;
						Melvovex_StarCRM_Linkman.Enabled=true;
						Melvovex_StarCRM_Client.Enabled=true;
						Melvovex_StarCRM_EndTime.Enabled=true;
						Melvovex_StarCRM_StartTime.Enabled=true;
						Melvovex_StarCRM_Prior.Enabled=true;
						Melvovex_StarCRM_Time.Enabled=true;
						Melvovex_StarCRM_Employee.Enabled=true;
						Melvovex_StarCRM_From.Enabled=true;
						Melvovex_StarCRM_Value.Enabled=true;
						Melvovex_StarCRM_Name.Enabled=true;
						Melvovex_StarCRM_IsPublic.Enabled=true;
						DeleteFlag.Enabled=true;
						Panel3.Enabled=true;
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true;

					}
					// Once the stored flag is "Y" the box is hidden, so it can no longer be
					// changed from the page.
					if (Melvovex_StarCRM_IsChecked.Checked){
						Melvovex_StarCRM_IsChecked.Visible=false;
						
					}
				}
				// Each jump button shows only when its box has text; this runs after ReadData, so
				// in edit mode it reflects the loaded values.
				ImageButton1.Visible=(Melvovex_StarCRM_StartTime.Text!="")?true:false;
				Imagebutton2.Visible=(Melvovex_StarCRM_EndTime.Text!="")?true:false;
				ImageClient.Visible=(Melvovex_StarCRM_Client.Text!="")?true:false;
				ImageLinkman.Visible=(Melvovex_StarCRM_Linkman.Text!="")?true:false;
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are wired in InitializeComponent before base.OnInit, so they are in place
		/// before Load and postback events fire.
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.ImageClient.Click += new System.Web.UI.ImageClickEventHandler(this.ImageClient_Click);
			this.ImageLinkman.Click += new System.Web.UI.ImageClickEventHandler(this.ImageLinkman_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible =!Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible =!Panel3.Visible;
		}
		/// <summary>
		/// Nothing is written unless ValidateCustom passes; the add/edit choice is read again from
		/// the query string, since the page keeps no state of its own for it.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{			
			if(!ValidateCustom())
				return;
			if (Request.QueryString["mode"] == "add")
			{

				AddData(Melvovex_StarCRM_Name.Text,
					Melvovex_StarCRM_Value.Text,
					Melvovex_StarCRM_From.Text,
					Melvovex_StarCRM_Employee.Text,
					Melvovex_StarCRM_Time.Text,
					Melvovex_StarCRM_Prior.Text,
					Melvovex_StarCRM_StartTime.Text,
					Melvovex_StarCRM_EndTime.Text,
					Melvovex_StarCRM_Linkman.Text,
					Melvovex_StarCRM_Client.Text,
					Melvovex_StarCRM_Percent.Text,
					Melvovex_StarCRM_Problem.Text,
					Melvovex_StarCRM_Info.Text,
					Melvovex_StarCRM_WriteTime.Text,
					Melvovex_StarCRM_IsPublic.Checked ?"Y":"N" ,
					DeleteFlag.Checked ?"Y":"N"
					);

			}
			else
			{
				// An empty or non-numeric Id box makes Convert.ToInt32 throw FormatException,
				// which nothing here catches.
				EditData(
					System.Convert.ToInt32(Melvovex_StarCRM_Id.Text),
					Melvovex_StarCRM_Name.Text,
					Melvovex_StarCRM_Value.Text,
					Melvovex_StarCRM_From.Text,
					Melvovex_StarCRM_Employee.Text,
					Melvovex_StarCRM_Time.Text,
					Melvovex_StarCRM_Prior.Text,
					Melvovex_StarCRM_StartTime.Text,
					Melvovex_StarCRM_EndTime.Text,
					Melvovex_StarCRM_Linkman.Text,
					Melvovex_StarCRM_Client.Text,
					Melvovex_StarCRM_Percent.Text,
					Melvovex_StarCRM_Problem.Text,
					Melvovex_StarCRM_Info.Text,
					Melvovex_StarCRM_WriteTime.Text,
					Melvovex_StarCRM_IsChecked.Checked ?"Y":"N",
					Melvovex_StarCRM_IsPublic.Checked ?"Y":"N",
					DeleteFlag.Checked ?"Y":"N"
					);
			}
		}

		/// <summary>
		/// Builds one row per non-empty field, in a fixed order; for example, with only the name
		/// and time filled the table has two rows, "任务描述" then "发表日期".
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(System.String)));
			dt.Columns.Add(new DataColumn("对应值",typeof(System.String)));
			DataRow dr ; 
			if (Melvovex_StarCRM_Id.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "编号";
				dr[1] = Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Name.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "任务描述";
				dr[1] = Melvovex_StarCRM_Name.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Value.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "上级评语";
				dr[1] = Melvovex_StarCRM_Value.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_From.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "下达任务者";
				dr[1] = Melvovex_StarCRM_From.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Employee.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "接受任务者";
				dr[1] = Melvovex_StarCRM_Employee.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Time.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "发表日期";
				dr[1] = Melvovex_StarCRM_Time.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Prior.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "重要性";
				dr[1] = Melvovex_StarCRM_Prior.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_StartTime.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "任务开始时间";
				dr[1] = Melvovex_StarCRM_StartTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_EndTime.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "任务结束时间";
				dr[1] = Melvovex_StarCRM_EndTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Linkman.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "相关联系人";
				dr[1] = Melvovex_StarCRM_Linkman.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Client.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "涉及客户";
				dr[1] = Melvovex_StarCRM_Client.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Percent.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "完成程度";
				dr[1] = Melvovex_StarCRM_Percent.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Problem.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "问题及解决方法";
				dr[1] = Melvovex_StarCRM_Problem.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_WriteTime.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "任务接收者填写时间";
				dr[1] = Melvovex_StarCRM_WriteTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr= dt.NewRow ();
				dr[0] = "任务内容";
				dr[1] = Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}
			// The table and title reach the print page through Session under these keys, so both
			// pages must use the same names.
			Session["PrintInfo"]=dt;
			Session["title"]="工作任务";
			// Response.Redirect ends the current response, so no code after either branch runs.
			if(PrintList.SelectedIndex == 0)
			{
				Response.Redirect(  "../include/PrintInfo.aspx" ) ;
			}
			else
			{
				Response.Redirect(  "../include/PrintInfoWord.aspx" ) ;
			}
		}

		/// <summary>
		/// Returns to the task list without saving.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Plan.aspx");
		}

		//---------------------------------------------------
		//自定义函数
		//---------------------------------------------------

		private void ReadData()	{

			// TryParse turns a missing or non-numeric id into 0, so only an integer is ever placed
			// in the query text; for example, "12abc" queries id 0.
			string sql="";
			string id=Request.QueryString["id"];
			int idValue;
			int.TryParse(id, out idValue);
			sql = "select * from  [Melvovex_StarCRM_Task] where  Melvovex_StarCRM_Id="+ idValue;

			try
			{
				//定义操作数据库对象实例 
				ADOHelper myado = new ADOHelper();

				//定义OleDbDataReader ,读取数据库内容。
				System.Data.OleDb.OleDbDataReader mydr = myado.ExecuteRead(sql);

				// When no row matches, the controls keep their previous values; if several rows
				// matched, the last one would win.
				while (mydr.Read())
				{
					Melvovex_StarCRM_Id.Text=mydr["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Name.Text=mydr["Melvovex_StarCRM_Name"].ToString();
					Melvovex_StarCRM_Value.Text=mydr["Melvovex_StarCRM_Value"].ToString();
					Melvovex_StarCRM_From.Text=mydr["Melvovex_StarCRM_From"].ToString();
					// The TO column feeds the Employee box, which Page_Load then compares with the
					// session user.
					Melvovex_StarCRM_Employee.Text=mydr["Melvovex_StarCRM_TO"].ToString();
					Melvovex_StarCRM_Time.Text=mydr["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_Prior.Text=mydr["Melvovex_StarCRM_Prior"].ToString();
					Melvovex_StarCRM_StartTime.Text=mydr["Melvovex_StarCRM_StartTime"].ToString();
					Melvovex_StarCRM_EndTime.Text=mydr["Melvovex_StarCRM_EndTime"].ToString();
					Melvovex_StarCRM_Linkman.Text=mydr["Melvovex_StarCRM_Linkman"].ToString();
					Melvovex_StarCRM_Client.Text=mydr["Melvovex_StarCRM_Client"].ToString();
					Melvovex_StarCRM_Percent.Text=mydr["Melvovex_StarCRM_Percent"].ToString();
					Melvovex_StarCRM_Problem.Text=mydr["Melvovex_StarCRM_Problem"].ToString();
					Melvovex_StarCRM_Info.Text=mydr["Melvovex_StarCRM_Info"].ToString();
					// The body is copied into both the editor and Labelinfo, so either can be
					// shown depending on the user's role.
					Labelinfo.Text=mydr["Melvovex_StarCRM_Info"].ToString();
					Melvovex_StarCRM_WriteTime.Text=mydr["Melvovex_StarCRM_WriteTime"].ToString();
					
					// Only an exact "Y" checks a box; any other value, including DBNull, which
					// ToString turns into "", leaves it unchecked.
					if ("Y"== mydr["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if ("Y"== mydr["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}
					if ("Y"== mydr["Melvovex_StarCRM_IsChecked"].ToString())
					{
						Melvovex_StarCRM_IsChecked.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked=false;
					}
				}
				mydr.Close();
				myado.Dispose();
			}
			catch(Exception ex)
			{ 
				// On a database error the message is shown and the page renders with whatever
				// fields were filled before the failure.
				Msg.Text=ex.Message;

			}

		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its '...' literal; for example, O'Neil
		/// becomes O''Neil. Null becomes "".
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Every value, flags included, is inserted as a quoted string through Quote. There is no
		/// try/catch, so a database error propagates to the page.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Value,string Melvovex_StarCRM_From,string Melvovex_StarCRM_TO,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_StartTime,string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Client,string Melvovex_StarCRM_Percent,string Melvovex_StarCRM_Problem,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_WriteTime,string Melvovex_StarCRM_IsPublic,string DeleteFlag)	{

			ADOHelper myado=new ADOHelper();

			String sql="insert into Melvovex_StarCRM_Task(Melvovex_StarCRM_Name,Melvovex_StarCRM_Value,Melvovex_StarCRM_From,Melvovex_StarCRM_TO,Melvovex_StarCRM_Time,Melvovex_StarCRM_Prior,Melvovex_StarCRM_StartTime,Melvovex_StarCRM_EndTime,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Client,Melvovex_StarCRM_Percent,Melvovex_StarCRM_Problem,Melvovex_StarCRM_Info,Melvovex_StarCRM_WriteTime,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"+Quote(Melvovex_StarCRM_Name)+"','"+Quote(Melvovex_StarCRM_Value)+"','"+Quote(Melvovex_StarCRM_From)+"','"+Quote(Melvovex_StarCRM_TO)+"','"+Quote(Melvovex_StarCRM_Time)+"','"+Quote(Melvovex_StarCRM_Prior)+"','"+Quote(Melvovex_StarCRM_StartTime)+"','"+Quote(Melvovex_StarCRM_EndTime)+"','"+Quote(Melvovex_StarCRM_Linkman)+"','"+Quote(Melvovex_StarCRM_Client)+"','"+Quote(Melvovex_StarCRM_Percent)+"','"+Quote(Melvovex_StarCRM_Problem)+"','"+Quote(Melvovex_StarCRM_Info)+"','"+Quote(Melvovex_StarCRM_WriteTime)+"','"+Quote(Melvovex_StarCRM_IsPublic)+"','"+Quote(DeleteFlag)+"')";

			myado.ExecuteUpdate(sql);

			myado.Dispose();

			// The success text is set after ExecuteUpdate returns; Btcopy_Click replaces it with
			// its own message.
			Msg.Text="已成功添加记录";
				
		}


		/// <summary>
		/// Permission is checked against the stored row rather than the submitted boxes: the
		/// session user must match its stored TO or From value. A missing row also refuses the
		/// update.
		/// </summary>
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Value,string Melvovex_StarCRM_From,string Melvovex_StarCRM_TO,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_StartTime,string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Client,string Melvovex_StarCRM_Percent,string Melvovex_StarCRM_Problem,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_WriteTime,string Melvovex_StarCRM_IsChecked,string Melvovex_StarCRM_IsPublic,string DeleteFlag)	{

			DataRow stored=GlobalWebData.StoredRecord("Melvovex_StarCRM_Task",Melvovex_StarCRM_Id.ToString());
			if (stored==null || (Session["Name"].ToString()!=stored["Melvovex_StarCRM_TO"].ToString() && Session["Name"].ToString()!=stored["Melvovex_StarCRM_From"].ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper myado=new ADOHelper();

			// The id is an int, so it is concatenated without quotes; every text column goes
			// through Quote.
			String sql="update Melvovex_StarCRM_Task set Melvovex_StarCRM_Name='"+Quote(Melvovex_StarCRM_Name)+"',Melvovex_StarCRM_Value='"+Quote(Melvovex_StarCRM_Value)+"',Melvovex_StarCRM_From='"+Quote(Melvovex_StarCRM_From)+"',Melvovex_StarCRM_TO='"+Quote(Melvovex_StarCRM_TO)+"',Melvovex_StarCRM_Time='"+Quote(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_Prior='"+Quote(Melvovex_StarCRM_Prior)+"',Melvovex_StarCRM_StartTime='"+Quote(Melvovex_StarCRM_StartTime)+"',Melvovex_StarCRM_EndTime='"+Quote(Melvovex_StarCRM_EndTime)+"',Melvovex_StarCRM_Linkman='"+Quote(Melvovex_StarCRM_Linkman)+"',Melvovex_StarCRM_Client='"+Quote(Melvovex_StarCRM_Client)+"',Melvovex_StarCRM_Percent='"+Quote(Melvovex_StarCRM_Percent)+"',Melvovex_StarCRM_Problem='"+Quote(Melvovex_StarCRM_Problem)+"',Melvovex_StarCRM_Info='"+Quote(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_WriteTime='"+Quote(Melvovex_StarCRM_WriteTime)+"',Melvovex_StarCRM_IsChecked='"+Quote(Melvovex_StarCRM_IsChecked)+"',Melvovex_StarCRM_IsPublic='"+Quote(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+Quote(DeleteFlag)+"' where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
				
				myado.ExecuteUpdate(sql);

			myado.Dispose();

			Msg.Text="已成功修改记录";
				
		}

		/// <summary>
		/// Start and end times are each checked twice, once for being empty and once for being a
		/// date; all failures are collected in one table rather than stopping at the first.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList vdArr = new ArrayList();  
			vdArr.Add(new ValidateInfo("任务描述",Melvovex_StarCRM_Name.Text,CheckType.IsNotEmpty));
			vdArr.Add(new ValidateInfo("接受任务者",Melvovex_StarCRM_Employee.Text,CheckType.IsNotEmpty));
			vdArr.Add(new ValidateInfo("任务开始时间",Melvovex_StarCRM_StartTime.Text,CheckType.IsNotEmpty));
			vdArr.Add(new ValidateInfo("任务结束时间",Melvovex_StarCRM_EndTime.Text,CheckType.IsNotEmpty));
			vdArr.Add(new ValidateInfo("任务开始时间",Melvovex_StarCRM_StartTime.Text,CheckType.IsDate));
			vdArr.Add(new ValidateInfo("任务结束时间",Melvovex_StarCRM_EndTime.Text,CheckType.IsDate));
						
			DataTable errDT = Validator.ValidateList(vdArr);

			if (errDT.Rows.Count >0 )
			{
				DGValidate.DataSource = errDT.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible = true;
				return false ;
			}
			else
			{
				DGValidate.Visible = false;
				return true ;
			}
		}

		/// <summary>
		/// Opens the calendar view of tasks without saving.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PlanCal.aspx");
		}

		/// <summary>
		/// Only the stored row's issuer may copy it. The copy is a new insert built from the
		/// current boxes, including progress, problem and WriteTime, but IsChecked is not carried
		/// over.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			DataRow stored=GlobalWebData.StoredRecord("Melvovex_StarCRM_Task",Melvovex_StarCRM_Id.Text);
			if (stored==null || Session["Name"].ToString()!=stored["Melvovex_StarCRM_From"].ToString())
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(Melvovex_StarCRM_Name.Text,
				Melvovex_StarCRM_Value.Text,
				Melvovex_StarCRM_From.Text,
				Melvovex_StarCRM_Employee.Text,
				Melvovex_StarCRM_Time.Text,
				Melvovex_StarCRM_Prior.Text,
				Melvovex_StarCRM_StartTime.Text,
				Melvovex_StarCRM_EndTime.Text,
				Melvovex_StarCRM_Linkman.Text,
				Melvovex_StarCRM_Client.Text,
				Melvovex_StarCRM_Percent.Text,
				Melvovex_StarCRM_Problem.Text,
				Melvovex_StarCRM_Info.Text,
				Melvovex_StarCRM_WriteTime.Text,
				Melvovex_StarCRM_IsPublic.Checked ?"Y":"N" ,
				DeleteFlag.Checked ?"Y":"N"
				);
			// Overwrites the message AddData just set.
			Msg.Text="已成功复制记录";
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The start-time text is appended as it stands, wrapped in single quotes, as the
			// StrTime query value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_StartTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as the start-time jump, using the end-time text.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_EndTime.Text+"'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the client name, as typed, to the client page as StrName.
			Response.Redirect("../CRM/ClientEdit.aspx?StrName="+Melvovex_StarCRM_Client.Text);
		}

		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the linkman name, as typed, to the linkman page as StrName.
			Response.Redirect("../CRM/LinkmanEdit.aspx?StrName="+Melvovex_StarCRM_Linkman.Text);
		}

	}
}
