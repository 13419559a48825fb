/*
 * Adds, edits, copies and prints one meeting record from the Melvovex_StarCRM_Meeting table. The
 * query string's mode value picks the path on every request: "add" inserts through AddData, and
 * any other value loads the row named by id through ReadData and saves through EditData. Submit
 * and copy first run ValidateCustom, then build SQL in which SqlText escapes every text value.
 * Role and lock checks run twice: Page_Load disables buttons, and EditData and Btcopy_Click check
 * again before writing. Session must supply Css, Department and RoleCode, and printing hands its
 * data to another page through Session.
 */
namespace WebOCRM.Office
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing.Drawing2D;
	using System.Web;
	using System.Collections;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;
	using FreeTextBoxControls;

	/// <summary>
	/// Code-behind for the meeting edit form. Every control below is a field set by the page
	/// framework, and the data methods read and write these controls directly.
	/// </summary>
	public class MeetingEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Chair;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_StartTime;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_EndTime;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_People;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		/// <summary>
		/// Holds the record key. ReadData fills it, and it is the only source of the id that
		/// EditData receives.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Button Button2;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Mirrors the stored Y/N lock flag. Page_Load uses it to disable submit, but EditData
		/// checks the stored row again rather than this box.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		/// <summary>
		/// Chooses the print target: index 0 redirects to the table print page, and any other index
		/// redirects to the Word page.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Lists the failed checks that ValidateCustom finds, and is hidden again when validation
		/// passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
	
		#region INIT
	
		/// <summary>
		/// Sets up the form only on the first request. Postbacks keep control values through view
		/// state, so ReadData is not run again.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				Melvovex_StarCRM_Info.AutoConfigure = FreeTextBoxControls.AutoConfigure.Minimal;
				// Session["Css"] must be set, because calling ToString on a missing session value
				// throws.
				this.Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
				// Only the exact text "add" selects insert mode. A missing mode falls through to
				// the edit branch.
				if (Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加会议记录";
					// No stored record exists yet, so there is nothing to print or copy.
					BtPrint.Enabled = false;
					Btcopy.Enabled = false;
					Melvovex_StarCRM_Department.Text = Session["Department"].ToString();														
				}
				else
				{
					BtSubmit.Text="修改会议记录";
					Panel3.Visible = true;
					// A missing id comes back as null, which still passes this test. ReadData then
					// converts null to 0 and queries for id 0.
					if (Request.QueryString["id"]!="")
					{
						ReadData();
						//如果锁定则设定不可修改
						if(Locked.Checked)
						{
							BtSubmit.Enabled = false;
						}
					}
					//较少不应具有的权限
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						Btcopy.Enabled = false;
						BtSubmit.Enabled = false;
					}					
				}

				// Each time-help icon shows only when its time box has text. This runs after
				// ReadData, so in edit mode it reflects the loaded values.
				ImageButton1.Visible = (Melvovex_StarCRM_StartTime.Text!="")?(true):(false);
				Imagebutton2.Visible = (Melvovex_StarCRM_EndTime.Text!="")?(true):(false);

			}			
		}
		/// <summary>
		/// OnInit 
		/// </summary>
		/// <param name="e">E</param>
		protected override void OnInit ( EventArgs e )
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load and click handlers are
			// attached before the framework raises those events.
			base.OnInit(e);
		}
		/// <summary>
		/// InitializeComponent 
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Event Handle
		/// <summary>
		/// BtSubmit_Click 
		/// </summary>
		/// <param name="sender">S</param>
		/// <param name="e">E</param>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//变更为临时进行验证，验证未通过直接返回
			if (!ValidateCustom())
			{
				// ValidateCustom has already bound the errors to DGValidate, so leaving here shows
				// them without saving.
				return;
			}
			// The mode is read from the URL again on this postback, so the same URL decides
			// between insert and update. Checkboxes become the "Y"/"N" strings the table stores.
			if (Request.QueryString["mode"]=="add"){
				AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Chair.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_People.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked)?("Y"):("N"),(Locked.Checked)?("Y"):("N"),(DeleteFlag.Checked)?("Y"):("N"));
			}
			else{
				// Convert.ToInt32 throws on empty or non-numeric text in the id box, and nothing
				// here catches it.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Chair.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_People.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked)?("Y"):("N"),(Locked.Checked)?("Y"):("N"),(DeleteFlag.Checked)?("Y"):("N"));
			}			
		}
		/// <summary>
		/// Button5_Click 
		/// </summary>
		/// <param name="sender">S</param>
		/// <param name="e">E</param>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Toggles Panel3, which Page_Load shows in edit mode.
			Panel3.Visible = !Panel3.Visible;		
		}
		/// <summary>
		/// Button1_Click 
		/// </summary>
		/// <param name="sender">S</param>
		/// <param name="e">E</param>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Toggles Panel1 on each click.
			Panel1.Visible = !Panel1.Visible;						
		}
		#endregion

		#region DATA Process
		
		/// <summary>
		/// 读取数据
		/// </summary>
		private void ReadData()
		{			
			String SelStr="";
			String id;
			id=Request.QueryString["id"];
			try{
				// The id is converted to an integer before it goes into the SQL text. A
				// non-numeric id throws, and the catch below reports it.
				SelStr="select * from  [Melvovex_StarCRM_Meeting] where  Melvovex_StarCRM_Id="+Convert.ToInt32(id);
				ADOHelper dbHelper=new ADOHelper();
				OleDbDataReader dbRead=dbHelper.ExecuteRead(SelStr);
				// Each row overwrites the controls, so the last row wins. If no rows come back,
				// the controls keep their markup values.
				while(dbRead.Read())
				{
					Melvovex_StarCRM_Id.Text         =dbRead["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Name.Text        =dbRead["Melvovex_StarCRM_Name"].ToString();
					Melvovex_StarCRM_Chair.Text        =dbRead["Melvovex_StarCRM_Chair"].ToString();
					Melvovex_StarCRM_StartTime.Text      =dbRead["Melvovex_StarCRM_StartTime"].ToString();
					Melvovex_StarCRM_EndTime.Text        =dbRead["Melvovex_StarCRM_EndTime"].ToString();
					Melvovex_StarCRM_People.Text        =dbRead["Melvovex_StarCRM_People"].ToString();
					Melvovex_StarCRM_Prior.Text        =dbRead["Melvovex_StarCRM_Prior"].ToString();
					Melvovex_StarCRM_Department.Text   =dbRead["Melvovex_StarCRM_Department"].ToString();		
					Melvovex_StarCRM_Info.Text         =dbRead["Melvovex_StarCRM_Info"].ToString();				
					// Flags are stored as "Y"/"N". Any value other than exactly "Y", including
					// null or empty, clears the box.
					if ("Y" == dbRead["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked = true;																			
					}
					else
					{
						DeleteFlag.Checked = false;					
					}
					if ("Y" == dbRead["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked = true;																			
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked = false;	
					}

					if ("Y" == dbRead["Locked"].ToString())
					{
						Locked.Checked = true;																			
					}
					else
					{
						Locked.Checked = false;	
					}
				}
				dbRead.Close();
				dbHelper.Dispose();
			}
			catch(Exception ee)
			{
				// The exception text is the only report of a read failure, and the form stays as
				// it was.
				Msg.Text=ee.Message;
			}	
		}
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		/// <param name="value">VALUE</param>
		/// <returns></returns>
		private static string SqlText(string value)
		{
			// Doubles every single quote so the value stays inside its quoted SQL literal, for
			// example O'Neil becomes O''Neil. Null becomes an empty string.
			return (value == null) ? "" : value.Replace("'", "''");
		}
		/// <summary>
		/// AddData 
		/// </summary>
		/// <param name="Melvovex_StarCRM_Name">MELVOVEX_STARCRM_NAME</param>
		/// <param name="Melvovex_StarCRM_Chair">MELVOVEX_STARCRM_CHAIR</param>
		/// <param name="Melvovex_StarCRM_StartTime">MELVOVEX_STARCRM_STARTTIME</param>
		/// <param name="Melvovex_StarCRM_EndTime">MELVOVEX_STARCRM_ENDTIME</param>
		/// <param name="Melvovex_StarCRM_People">MELVOVEX_STARCRM_PEOPLE</param>
		/// <param name="Melvovex_StarCRM_Prior">MELVOVEX_STARCRM_PRIOR</param>
		/// <param name="Melvovex_StarCRM_Department">MELVOVEX_STARCRM_DEPARTMENT</param>
		/// <param name="Melvovex_StarCRM_Info">MELVOVEX_STARCRM_INFO</param>
		/// <param name="Melvovex_StarCRM_IsPublic">MELVOVEX_STARCRM_ISPUBLIC</param>
		/// <param name="Locked">LOCK</param>
		/// <param name="DeleteFlag">DELETEFLAG</param>
		private void AddData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Chair,string Melvovex_StarCRM_StartTime,string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_People,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_IsPublic,string Locked,string DeleteFlag)
		{     
			ADOHelper dbHelper=new ADOHelper();
			// Every value, including the times and the Y/N flags, goes in as a quoted string
			// literal, and the column list and value list share the same order.
			String SqlStr = "insert into Melvovex_StarCRM_Meeting(Melvovex_StarCRM_Name,Melvovex_StarCRM_Chair,Melvovex_StarCRM_StartTime,Melvovex_StarCRM_EndTime,Melvovex_StarCRM_People,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Department,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsPublic,Locked,DeleteFlag) values ('"+SqlText(Melvovex_StarCRM_Name)+"','"+SqlText(Melvovex_StarCRM_Chair)+"','"+SqlText(Melvovex_StarCRM_StartTime)+"','"+SqlText(Melvovex_StarCRM_EndTime)+"','"+SqlText(Melvovex_StarCRM_People)+"','"+SqlText(Melvovex_StarCRM_Prior)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(Locked)+"','"+SqlText(DeleteFlag)+"')";
			dbHelper.ExecuteUpdate(SqlStr);
			dbHelper.Dispose();
			// The success message is set once ExecuteUpdate returns, without checking how many
			// rows changed.
			Msg.Text="已成功添加记录";			
		}
		/// <summary>
		/// EditData 
		/// </summary>
		/// <param name="Melvovex_StarCRM_Id">MELVOVEX_STARCRM_ID</param>
		/// <param name="Melvovex_StarCRM_Name">MELVOVEX_STARCRM_NAME</param>
		/// <param name="Melvovex_StarCRM_Chair">MELVOVEX_STARCRM_CHAIR</param>
		/// <param name="Melvovex_StarCRM_StartTime">MELVOVEX_STARCRM_STARTTIME</param>
		/// <param name="Melvovex_StarCRM_EndTime">MELVOVEX_STARCRM_ENDTIME</param>
		/// <param name="Melvovex_StarCRM_People">MELVOVEX_STARCRM_PEOPLE</param>
		/// <param name="Melvovex_StarCRM_Prior">MELVOVEX_STARCRM_PRIOR</param>
		/// <param name="Melvovex_StarCRM_Department">MELVOVEX_STARCRM_DEPARTMENT</param>
		/// <param name="Melvovex_StarCRM_Info">MELVOVEX_STARCRM_INFO</param>
		/// <param name="Melvovex_StarCRM_IsPublic">MELVOVEX_STARCRM_ISPUBLIC</param>
		/// <param name="Locked">LOCK</param>
		/// <param name="DeleteFlag">DELETEFLAG</param>
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Chair,string Melvovex_StarCRM_StartTime,string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_People,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_IsPublic,string Locked,string DeleteFlag)
		{
			// Reloads the stored row by id instead of trusting the form. A row stored as locked is
			// refused even if the Locked box was cleared before posting.
			DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_Meeting",Melvovex_StarCRM_Id.ToString());
			// The null test comes first, and || short-circuits, so stored["Locked"] is never read
			// when no row was found. Restricted roles are refused here as well as in Page_Load.
			if (stored == null || "Y" == stored["Locked"].ToString() || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper dbHelper=new ADOHelper();
			// The id is an int and is concatenated without quotes, while each text value goes
			// through SqlText.
			String SqlStr = "update Melvovex_StarCRM_Meeting set Melvovex_StarCRM_Name='"+SqlText(Melvovex_StarCRM_Name)+"',Melvovex_StarCRM_Chair='"+SqlText(Melvovex_StarCRM_Chair)+"',Melvovex_StarCRM_StartTime='"+SqlText(Melvovex_StarCRM_StartTime)+"',Melvovex_StarCRM_EndTime='"+SqlText(Melvovex_StarCRM_EndTime)+"',Melvovex_StarCRM_People='"+SqlText(Melvovex_StarCRM_People)+"',Melvovex_StarCRM_Prior='"+SqlText(Melvovex_StarCRM_Prior)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',Locked='"+SqlText(Locked)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			dbHelper.ExecuteUpdate(SqlStr);
			dbHelper.Dispose();
			Msg.Text="已成功修改记录";		
		}

		#endregion	

		#region 数据验证
		/// <summary>
		/// 会议信息验证
		/// </summary>
		/// <returns></returns>
		private bool ValidateCustom()
		{
			// Checks only that the topic is not empty and that both times parse as dates. The end
			// time is not compared with the start time.
			ArrayList valList=new ArrayList();
			valList.Add(new ValidateInfo("会议主题",Melvovex_StarCRM_Name.Text,CheckType.IsNotEmpty));
			valList.Add(new ValidateInfo("会议开始时间",Melvovex_StarCRM_StartTime.Text,CheckType.IsDate));			
			valList.Add(new ValidateInfo("会议结束时间",Melvovex_StarCRM_EndTime.Text,CheckType.IsDate));			
			DataTable dt=Validator.ValidateList(valList);
			// Validator.ValidateList returns one row per failed check, so any row means the input
			// is rejected.
			if(dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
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

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// Builds a two-column label/value table from the current control values, not from the
			// database. Unsaved edits are therefore printed as well.
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if (Melvovex_StarCRM_Id.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Name.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="会议主题";
				dr[1]=Melvovex_StarCRM_Name.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Chair.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="会议主持";
				dr[1]=Melvovex_StarCRM_Chair.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_StartTime.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="会议开始时间";
				dr[1]=Melvovex_StarCRM_StartTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_EndTime.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="会议结束时间";
				dr[1]=Melvovex_StarCRM_EndTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_People.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="与会人员";
				dr[1]=Melvovex_StarCRM_People.Text;
				dt.Rows.Add(dr);
			}
			// The importance row is always added, even when empty, unlike every other field, which
			// is skipped when blank.
			dr = dt.NewRow();
			dr[0]="重要性";
			dr[1]=Melvovex_StarCRM_Prior.Text;
			dt.Rows.Add(dr);
			if (Melvovex_StarCRM_Department.Text != "")
			{
				dr = dt.NewRow();
				dr[0]="所在部门";
				dr[1]=Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Info.Text != "")
			{				
				dr = dt.NewRow();
				dr[0]="会议内容";
				dr[1]=Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}
			// The print pages read the table and the title from these two session keys after the
			// redirect.
			Session["PrintInfo"]=dt;
			Session["title"]="会议记录";
			if (PrintList.SelectedIndex == 0)
			{
				//表格打印
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				//WORD打印
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the start time to TimePast.aspx in the StrTime query value, wrapped in single
			// quotes and not URL-encoded.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_StartTime.Text+"'");		
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Does the same for the end time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_EndTime.Text+"'");		
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Returns to the meeting list without saving.
			Response.Redirect("Meeting.aspx");		
		}

		/// <summary>
		/// Saves the current form values as a new record. Validation runs first, then the role
		/// check, which repeats the button disabling done in Page_Load.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//变更为临时进行验证，验证未通过直接返回
			if (!ValidateCustom())
			{
				return;
			}
			if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			//复制数据锁定状态为未锁定
			AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Chair.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_People.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked)?("Y"):("N"),"N",(DeleteFlag.Checked)?("Y"):("N"));
			// Replaces the add message that AddData just set.
			Msg.Text="已成功复制记录";		
		}
	}
}
