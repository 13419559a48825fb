/*
 * Provides the add and edit form for one row of [Melvovex_StarCRM_DepartTask]. On first load it
 * either prefills an empty form from the session (mode=add) or fills the controls from the row
 * named by the id query value through ReadData, then enables submit and copy only for that row's
 * stored author outside the "只读用户" and "录入员" roles. Submit and copy run ValidateCustom first, then
 * recheck authorship and role against the database before AddData or EditData build SQL text with
 * SqlText quoting and run it through ADOHelper. Print hands the non-empty fields to a shared print
 * page through the session, and the image buttons redirect using field text. Session keys Name,
 * Department and RoleCode are read throughout, and ToString on a missing key throws.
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
using System.Data.SqlClient;
using WebOCRM.include;

namespace WebOCRM.Employee
{
	public class DepPlanEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the row id that ReadData loads. It stays empty in add mode, and BtSubmit_Click
		/// parses it with Convert.ToInt32 in edit mode, which throws for text that is not an
		/// integer.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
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
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_TO;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Percent;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.ImageButton ImageClient;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.ImageButton ImageLinkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Problem;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// FreeTextBox rich-text editor whose Text is stored in the Melvovex_StarCRM_Info column
		/// and printed as the 任务内容 row.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		/// <summary>
		/// Bound by ValidateCustom to the error table from Validator.ValidateList, and shown only
		/// while that table has rows.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
	
		/// <summary>
		/// Sets up the form only on the first request; on postbacks the controls keep their values
		/// through view state, so none of this runs again.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                // Only the exact value "add" selects add mode; any other value, or no mode
                // parameter at all, takes the edit branch.
                if (Request.QueryString["mode"] == "add")
                {
				   this.BtSubmit.Text = "添加记录";
				   Melvovex_StarCRM_Author.Text = Session["Name"].ToString();
				   Melvovex_StarCRM_Department.Text = Session["Department"].ToString(); 
				   Melvovex_StarCRM_Time.Text = System.DateTime.Now.ToString(); 
				   Btcopy.Enabled = false ;
				   BtPrint.Enabled = false;
				   // A read-only role can open the add form but cannot submit it; AddData repeats
				   // this check on its own.
				   BtSubmit.Enabled = !GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户");
                }
                else
                {
                    //修改记录
                    this.BtSubmit.Text = "修改记录";
                    this.Panel3.Visible = true;

                    // A missing id gives QueryString null, and null != "" is true, so ReadData
                    // still runs; TryParse then yields 0 and the query asks for
                    // Melvovex_StarCRM_Id=0.
                    if (Request.QueryString["id"] != "")
                        //显示指定编号记录的数据到编辑窗口
                        ReadData();

                    // Both buttons start disabled and are re-enabled only when the loaded author
                    // matches the session name, so an id that matched no row leaves the author
                    // empty and the buttons off.
                    this.Btcopy.Enabled = false;
                    this.BtSubmit.Enabled = false;
                    if (Session["Name"].ToString() != Melvovex_StarCRM_Author.Text)
                    {
                        this.BtSubmit.Enabled = false;
                        this.Btcopy.Enabled = false;
                    }
                    else
                    {
                        this.BtSubmit.Enabled = true;
                        this.Btcopy.Enabled = true;
                    }
                    // The role check runs last, so it overrides an author match. These flags only
                    // shape the page; both click handlers check author and role again against the
                    // database.
                    if (GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户") ||
                        GlobalWebData.IsIn(Session["RoleCode"].ToString(), "录入员"))
                    {

                        this.Btcopy.Enabled = false;
                        this.BtSubmit.Enabled = false;
                    }

                }
                // Each image button redirects using its field's text, so it is shown only when
                // that field is non-empty at first load. Typing text later does not reveal it
                // until the next first load.
                ImageButton1.Visible = Melvovex_StarCRM_Time.Text != "" ? true : false;
                Imagebutton2.Visible = Melvovex_StarCRM_StartTime.Text != "" ? true : false;
                ImageButton3.Visible = Melvovex_StarCRM_EndTime.Text != "" ? true : false;

                ImageClient.Visible = Melvovex_StarCRM_Client.Text != "" ? true : false;
                ImageLinkman.Visible = Melvovex_StarCRM_Linkman.Text != "" ? true : false;
            
            }
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Click and Load handlers are
		/// attached before the page raises those events.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.ImageClient.Click += new System.Web.UI.ImageClickEventHandler(this.ImageClient_Click);
			this.ImageLinkman.Click += new System.Web.UI.ImageClickEventHandler(this.ImageLinkman_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Toggles Panel1 on every click; its visibility is kept across postbacks by view
			// state.
			this.Panel1.Visible = ! this.Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Toggles Panel3, which the edit branch of Page_Load makes visible at start, so the
			// first click in edit mode hides it.
			this.Panel3.Visible = !this.Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{		
            // Validation comes first, so an invalid form writes nothing and DGValidate is left
            // showing the errors.
            if (!ValidateCustom()) 
                return;

			// The mode is taken again from the query string, which works because a postback keeps
			// the page URL and its query.
			if (Request.QueryString["mode"] == "add")
				AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_TO.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Client.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Percent.Text,Melvovex_StarCRM_Problem.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_IsPublic.Checked==true?"Y":"N" ,DeleteFlag.Checked==true?"Y":"N");
			else
			{
				// Reloads the author from the database by id instead of trusting the author
				// textbox, since the posted form can carry any text.
				int recordId = Convert.ToInt32(Melvovex_StarCRM_Id.Text);
				string storedAuthor = ReadAuthor(recordId);
				// ReadAuthor returns null when no row has this id, so a stale or altered id is
				// refused like a foreign record. The refusal only disables the buttons and shows
				// no message.
				if (storedAuthor == null || storedAuthor != Session["Name"].ToString() ||
					GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(), "录入员"))
				{
					this.BtSubmit.Enabled = false;
					this.Btcopy.Enabled = false;
					return;
				}
                // storedAuthor is passed in place of the textbox value, so the update rewrites the
                // author column with what it already held.
                EditData(recordId, Melvovex_StarCRM_Name.Text, storedAuthor, Melvovex_StarCRM_Prior.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_TO.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_StartTime.Text, Melvovex_StarCRM_EndTime.Text, Melvovex_StarCRM_Client.Text, Melvovex_StarCRM_Linkman.Text, Melvovex_StarCRM_Percent.Text, Melvovex_StarCRM_Problem.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_IsPublic.Checked == true ? "Y" : "N", DeleteFlag.Checked == true ? "Y" : "N");
			}
		}

		/// <summary>
		/// 读取指定编号记录的发表人
		/// </summary>
		private string ReadAuthor(int id)
		{
			// Stays null when the reader finds no row, which is how callers tell a missing record
			// from a found one.
			string author = null;
			ADOHelper myhelp = new ADOHelper();
			// id is an int, so the number is concatenated into the SQL unquoted; only the first
			// returned row is read.
			OleDbDataReader myReader = myhelp.ExecuteRead("select Melvovex_StarCRM_Author from [Melvovex_StarCRM_DepartTask] where Melvovex_StarCRM_Id=" + id);
			if (myReader.Read())
				author = myReader["Melvovex_StarCRM_Author"].ToString();
			myReader.Close();
			myhelp.Dispose();
			return author;
		}

		
		private void Btcopy_Click(object sender, System.EventArgs e)
		{		
              // Runs the same validation as submit, so an invalid form cannot be copied either.
              if (!ValidateCustom()) 
                return;         

			DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_DepartTask", Melvovex_StarCRM_Id.Text);
			// A null row from GlobalWebData.StoredRecord is refused, as is a row whose stored
			// author differs from the session name, or a restricted role. Because read-only users
			// stop here, AddData's own read-only refusal is never reached from copy.
			if (stored == null || stored["Melvovex_StarCRM_Author"].ToString() != Session["Name"].ToString() ||
				GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(), "录入员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			// Inserts the form's current values as a new row; the id is not passed, and the author
			// comes from the textbox, not from the stored row.
			AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_TO.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Client.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Percent.Text,Melvovex_StarCRM_Problem.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_IsPublic.Checked==true?"Y":"N" ,DeleteFlag.Checked==true?"Y":"N");
			// Overwrites the success message that AddData has just set, so the user sees the copy
			// wording.
			Msg.Text="已成功复制记录";
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Goes back to DepPlan.aspx without saving; unsaved edits are lost.
			Response.Redirect("DepPlan.aspx");
		}

		/// <summary>
		/// Builds a two-column label/value table from the form, adding a row only for each
		/// non-empty field and in a fixed order. In add mode the id text is empty, so the 编号 row is
		/// left out.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt ;
			DataRow dr ;
			dt = new System.Data.DataTable();
			dt.Columns.Add(new System.Data.DataColumn("描述",typeof(System.String)));
			dt.Columns.Add(new System.Data.DataColumn("对应值",typeof(System.String)));

			if (Melvovex_StarCRM_Id.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "编号";
				dr[1] = Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Name.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "任务描述";
				dr[1] = Melvovex_StarCRM_Name.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Author.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "发表人";
				dr[1] = Melvovex_StarCRM_Author.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Time.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "发表日期";
				dr[1] = Melvovex_StarCRM_Time.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_StartTime.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "任务开始时间";
				dr[1] = Melvovex_StarCRM_StartTime.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_EndTime.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "任务结束时间";
				dr[1] = Melvovex_StarCRM_EndTime.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Department.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "接受任务部门";
				dr[1] = Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Prior.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "重要性";
				dr[1] = Melvovex_StarCRM_Prior.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_TO.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "接受任务员工";
				dr[1] = Melvovex_StarCRM_TO.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Client.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "相关客户";
				dr[1] = Melvovex_StarCRM_Client.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Linkman.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "相关联系人";
				dr[1] = Melvovex_StarCRM_Linkman.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Percent.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "完成程度";
				dr[1] = Melvovex_StarCRM_Percent.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Problem.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "问题及解决方法";
				dr[1] = Melvovex_StarCRM_Problem.Text;
				dt.Rows.Add(dr);
			}			
			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "任务内容";
				dr[1] = Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}			
			
			// The table and title are handed over through the session keys PrintInfo and title,
			// which must be set before the redirect below ends this response.
			Session["PrintInfo"] = dt ;
			Session["title"] = "部门工作任务";
			//打印方式	
			if (this.PrintList.SelectedIndex == 0) 
				Response.Redirect("../include/PrintInfo.aspx") ;
			else
				Response.Redirect("../include/PrintInfoWord.aspx") ;
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The field text is wrapped in single quotes inside the StrTime value, so an entry
			// like abc is sent as StrTime='abc'.
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_StartTime.Text + "'");
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_EndTime.Text + "'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the client name as typed in the StrName query value; the target page is left
			// to match it.
			Response.Redirect("../CRM/ClientEdit.aspx?StrName=" + Melvovex_StarCRM_Client.Text + "");
		}

		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			 Response.Redirect("../CRM/LinkmanEdit.aspx?StrName=" + Melvovex_StarCRM_Linkman.Text + "");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_Time.Text + "'");
		}

		/// <summary>
		/// 读取指定编号记录的数据并显示到编辑窗口的控件中
		/// </summary>
		private void ReadData()
		{                      
			// Fills the edit controls from the row whose id is given in the query string.
			string strSql = "" ;
			string id = Request.QueryString["id"] ;
			int idValue ;
			// TryParse sets idValue to 0 when parsing fails, so an id of "abc" queries
			// Melvovex_StarCRM_Id=0 and only an integer ever reaches the SQL.
			int.TryParse(id, out idValue) ;

			strSql = "select * from  [Melvovex_StarCRM_DepartTask] where  Melvovex_StarCRM_Id=" + idValue ;
            try
            {
                ADOHelper myhelp = new ADOHelper();
                OleDbDataReader myReader = myhelp.ExecuteRead(strSql);
                // Each row read overwrites every control, so if several rows come back the last
                // one wins; if none come back the controls keep their empty initial values.
                while (myReader.Read()) 
                {
                    Melvovex_StarCRM_Id.Text =myReader["Melvovex_StarCRM_Id"].ToString(); 
                    Melvovex_StarCRM_Name.Text =myReader["Melvovex_StarCRM_Name"].ToString(); 
                    Melvovex_StarCRM_Author.Text =myReader["Melvovex_StarCRM_Author"].ToString(); 
                    Melvovex_StarCRM_Time.Text =myReader["Melvovex_StarCRM_Time"].ToString(); ; 
                    Melvovex_StarCRM_StartTime.Text =myReader["Melvovex_StarCRM_StartTime"].ToString(); ; 
                    Melvovex_StarCRM_EndTime.Text =myReader["Melvovex_StarCRM_EndTime"].ToString(); ; 
                    Melvovex_StarCRM_Department.Text =myReader["Melvovex_StarCRM_Department"].ToString(); 
                    Melvovex_StarCRM_Prior.Text =myReader["Melvovex_StarCRM_Prior"].ToString(); 
                    Melvovex_StarCRM_TO.Text =myReader["Melvovex_StarCRM_TO"].ToString(); 
                    Melvovex_StarCRM_Client.Text =myReader["Melvovex_StarCRM_Client"].ToString(); 
                    Melvovex_StarCRM_Linkman.Text =myReader["Melvovex_StarCRM_Linkman"].ToString(); 
                    Melvovex_StarCRM_Percent.Text =myReader["Melvovex_StarCRM_Percent"].ToString(); 
                    Melvovex_StarCRM_Problem.Text =myReader["Melvovex_StarCRM_Problem"].ToString(); 
                    Melvovex_StarCRM_Info.Text =myReader["Melvovex_StarCRM_Info"].ToString(); 
                    // Only the exact stored text "Y" checks the box; "N", empty or any other value
                    // leaves it unchecked, matching the Y/N values the writers store.
                    if ("Y" == myReader["DeleteFlag"].ToString())
                        this.DeleteFlag.Checked = true;
                    else
                        this.DeleteFlag.Checked = false;
                    if ("Y" == myReader["Melvovex_StarCRM_IsPublic"].ToString())
                        this.Melvovex_StarCRM_IsPublic.Checked = true;
                    else
                        this.Melvovex_StarCRM_IsPublic.Checked = false;
                }
                myReader.Close();
                myhelp.Dispose();
            }
            catch(System.Exception e)
            {
                // Any database or conversion error is shown in Msg instead of failing the page,
                // and the controls keep whatever was filled before the error.
                this.Msg.Text = e.Message;
            }
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value stays inside its quoted SQL literal, e.g.
			// O'Neil becomes O''Neil. Null comes back as null, and string concatenation turns it
			// into an empty string, so the column gets ''.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 添加新记录
		/// </summary>
        private void AddData(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Author, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_TO, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_StartTime, string Melvovex_StarCRM_EndTime, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, string Melvovex_StarCRM_Percent, string Melvovex_StarCRM_Problem, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{					
			// Checks the read-only role on its own, because the add path of BtSubmit_Click reaches
			// here without any role check.
			if (GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户"))
			{
				Msg.Text="只读用户不能添加记录";
				return;
			}
            ADOHelper myhelp = new ADOHelper();
            String mySQL;
            // Every column, including the dates, percent and Y/N flags, is written as a quoted
            // string literal built with SqlText.
            mySQL = "insert into Melvovex_StarCRM_DepartTask(Melvovex_StarCRM_Name,Melvovex_StarCRM_Author,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Department,Melvovex_StarCRM_TO,Melvovex_StarCRM_Time,Melvovex_StarCRM_StartTime,Melvovex_StarCRM_EndTime,Melvovex_StarCRM_Client,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Percent,Melvovex_StarCRM_Problem,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"
                     + SqlText(Melvovex_StarCRM_Name) + "','"
                     + SqlText(Melvovex_StarCRM_Author) + "','"
                     + SqlText(Melvovex_StarCRM_Prior) + "','"
                     + SqlText(Melvovex_StarCRM_Department) + "','"
                     + SqlText(Melvovex_StarCRM_TO) + "','"
                     + SqlText(Melvovex_StarCRM_Time) + "','"
                     + SqlText(Melvovex_StarCRM_StartTime) + "','"
                     + SqlText(Melvovex_StarCRM_EndTime) + "','"
                     + SqlText(Melvovex_StarCRM_Client) + "','"
                     + SqlText(Melvovex_StarCRM_Linkman) + "','"
                     + SqlText(Melvovex_StarCRM_Percent) + "','"
                     + SqlText(Melvovex_StarCRM_Problem) + "','"
                     + SqlText(Melvovex_StarCRM_Info) + "','"
                     + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "')";
            // The result of ExecuteUpdate is not inspected; the success message below is set
            // whenever the call returns without throwing.
            myhelp.ExecuteUpdate(mySQL);
            myhelp.Dispose();
			Msg.Text="已成功添加记录";			
		}
		/// <summary>
		/// 更新新的记录
		/// </summary>
        private void EditData(int Melvovex_StarCRM_Id, string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Author, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_TO, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_StartTime, string Melvovex_StarCRM_EndTime, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, string Melvovex_StarCRM_Percent, string Melvovex_StarCRM_Problem, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic, string DeleteFlag)
		{					
            // Has no role or author check of its own and relies on BtSubmit_Click having done
            // both; the int id goes into the where clause unquoted, so the update targets that
            // single id.
            ADOHelper myhelp = new ADOHelper();
            String mySQL;
            mySQL = "update Melvovex_StarCRM_DepartTask set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name)
                    + "',Melvovex_StarCRM_Author='" + SqlText(Melvovex_StarCRM_Author)
                    + "',Melvovex_StarCRM_Prior='" + SqlText(Melvovex_StarCRM_Prior)
                    + "',Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department)
                    + "',Melvovex_StarCRM_TO='" + SqlText(Melvovex_StarCRM_TO)
                    + "',Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time)
                    + "',Melvovex_StarCRM_StartTime='" + SqlText(Melvovex_StarCRM_StartTime)
                    + "',Melvovex_StarCRM_EndTime='" + SqlText(Melvovex_StarCRM_EndTime)
                    + "',Melvovex_StarCRM_Client='" + SqlText(Melvovex_StarCRM_Client)
                    + "',Melvovex_StarCRM_Linkman='" + SqlText(Melvovex_StarCRM_Linkman)
                    + "',Melvovex_StarCRM_Percent='" + SqlText(Melvovex_StarCRM_Percent)
                    + "',Melvovex_StarCRM_Problem='" + SqlText(Melvovex_StarCRM_Problem)
                    + "',Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info)
                    + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic)
                    + "',DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_StarCRM_Id="
                     + Melvovex_StarCRM_Id + "";
            myhelp.ExecuteUpdate(mySQL);
            myhelp.Dispose();   

            // Set only after ExecuteUpdate returns, so an exception from it leaves this message
            // unset.
            Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// 验证输入是否正确
		/// </summary>
		/// <returns></returns>
		private bool ValidateCustom() 
		{		
            // Each ValidateInfo pairs a display label with a value and a CheckType for
            // Validator.ValidateList; any row in the returned table counts as a failure.
            ArrayList vList = new ArrayList();                                     
            vList.Add(new ValidateInfo("任务描述", Melvovex_StarCRM_Name.Text, CheckType.IsNotEmpty));
            vList.Add(new ValidateInfo("发表日期", Melvovex_StarCRM_Time.Text, CheckType.IsDate));
            vList.Add(new ValidateInfo("任务开始时间", Melvovex_StarCRM_StartTime.Text, CheckType.IsDate));
            vList.Add(new ValidateInfo("任务结束时间", Melvovex_StarCRM_EndTime.Text, CheckType.IsDate));
            // The start time is checked twice, for date form and for non-empty, while the publish
            // and end times are checked only with IsDate.
            vList.Add(new ValidateInfo("任务开始时间", Melvovex_StarCRM_StartTime.Text, CheckType.IsNotEmpty));
            DataTable dtInputError = Validator.ValidateList(vList);

            // On errors the table is bound and shown and false stops the caller; on success the
            // grid is hidden so errors from an earlier attempt disappear.
            if (dtInputError.Rows.Count > 0)
            {
                this.DGValidate.DataSource = dtInputError.DefaultView;
                this.DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;
            }
            else
            {
                DGValidate.Visible = false;
                return true;
            }
        }
	}
}
