/*
 * Adds, edits, copies and prints a single contract record in the Melvovex_StarCRM_Bargain table.
 * Page_Load picks add or edit mode from the mode query value. In edit mode, ReadData fills the
 * form from the row whose key is the id query value, and only sessions whose role code IsIn
 * reports as 管理员 get enabled save and copy buttons. BtSubmit_Click and Btcopy_Click first run
 * ValidateCustom, then pass the control values to AddData or EditData, which build SQL text with
 * each string passed through SqlText. BtPrint_Click puts the non-empty fields into a DataTable in
 * session state and then redirects to a print page.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;
namespace WebOCRM.Office
{
	/// <summary>
	/// Summary description for BargainEdit.
	/// </summary>
	public class BargainEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key: ReadData fills it, BtSubmit_Click parses it back for EditData, and
		/// BtPrint_Click prints it only when it is non-empty.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Status line for success, permission and database error messages; Btcopy_Click overwrites
		/// the message AddData sets.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_subscribe;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_A;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_B;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Aagent;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Bagent;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ASignDate;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_BSginDate;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		/// <summary>
		/// Rich text editor whose Text is stored as the contract body column and printed as the
		/// last row of the print table.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.DropDownList PrintList;
        /// <summary>
        /// Shows the rows returned by Validator.ValidateList and is hidden again once validation
        /// passes.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGValidate;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Setup runs only on the first request, because on a postback Page_Load runs after the
            // posted values are loaded, and calling ReadData again would overwrite the user's
            // edits with the stored row.
            if (!IsPostBack)
            {
                Melvovex_StarCRM_Info.AutoConfigure = FreeTextBoxControls.AutoConfigure.All;
                // Session Css must be set before this page is opened; a missing entry is null and
                // ToString would throw.
                Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
                // The same mode test is repeated in BtSubmit_Click, so the query string decides
                // insert versus update on every postback too.
                if (Request.QueryString["mode"] == "add")
                {
                    // No record exists yet to print or copy, so both buttons start disabled.
                    BtSubmit.Text = "添加合同记录";
                    BtPrint.Enabled = false;
                    Btcopy.Enabled = false;
                }
                else
                {
                    BtSubmit.Text = "修改合同记录";
                    Panel3.Visible = true;
                    // A missing id parameter is null, which is not equal to the empty string, so
                    // ReadData still runs; only an explicitly empty id skips it.
                    if (Request.QueryString["id"] != "")
                    {
                        ReadData();
                    }
                    // Save and copy start disabled and are re-enabled only for the 管理员 role;
                    // EditData and Btcopy_Click repeat this role test when the click arrives.
                    Btcopy.Enabled = false;
                    BtSubmit.Enabled = false;
                    if (GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "管理员"))
                    {
                        BtSubmit.Enabled = true;
                        Btcopy.Enabled = true;
                    }
                }
                // Evaluated after ReadData so the buttons linking to TimePast.aspx appear only for
                // date boxes that actually hold text.
                this.ImageButton1.Visible = (Melvovex_StarCRM_ASignDate.Text != "");
                this.ImageButton2.Visible = (Melvovex_StarCRM_BSginDate.Text != "");
            }
        }

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Page_Load and every click handler run only because InitializeComponent subscribes them
        /// here, before base.OnInit raises Init.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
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
			 Panel1.Visible = !Panel1.Visible;
		}
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Panel3 starts visible in edit mode; each click flips it.
			Panel3.Visible = !Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Nothing is written when any check fails; the reasons are already bound to
			// DGValidate.
			if(!ValidateCustom())
				return;
			if(Request.QueryString["mode"]=="add")
			{
                // Check boxes are stored as Y or N, the same codes ReadData maps back, where only
                // Y counts as checked.
                AddData(Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text, Melvovex_StarCRM_A.Text, Melvovex_StarCRM_B.Text, Melvovex_StarCRM_Aagent.Text, Melvovex_StarCRM_Bagent.Text, Melvovex_StarCRM_ASignDate.Text, Melvovex_StarCRM_BSginDate.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
			}
			else
			{
                // The key comes from the Id text box, not the query string; an empty or
                // non-numeric box makes Convert.ToInt32 throw here, outside any catch.
                EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text), Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text, Melvovex_StarCRM_A.Text, Melvovex_StarCRM_B.Text, Melvovex_StarCRM_Aagent.Text, Melvovex_StarCRM_Bagent.Text, Melvovex_StarCRM_ASignDate.Text, Melvovex_StarCRM_BSginDate.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
			}

		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
            // Each row pairs a label with a field value, and a field left empty gets no row. For
            // example, with only the project name and party A filled in, the table has two rows,
            // 项目名称 then 甲方, and no 编号 row.
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("描述", typeof(string)));
            table.Columns.Add(new DataColumn("对应值", typeof(string)));

            DataRow row;
            if (Melvovex_StarCRM_Id.Text != "")
            {
                row = table.NewRow();
                row[0] = "编号";
                row[1] = Melvovex_StarCRM_Id.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_Project.Text != "")
            {
                row = table.NewRow();
                row[0] = "项目名称";
                row[1] = Melvovex_StarCRM_Project.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_subscribe.Text != "")
            {
                row = table.NewRow();
                row[0] = "签署地点";
                row[1] = Melvovex_StarCRM_subscribe.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_A.Text != "")
            {
                row = table.NewRow();
                row[0] = "甲方";
                row[1] = Melvovex_StarCRM_A.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_B.Text != "")
            {
                row = table.NewRow();
                row[0] = "乙方";
                row[1] = Melvovex_StarCRM_B.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_Aagent.Text != "")
            {
                row = table.NewRow();
                row[0] = "甲方代理人";
                row[1] = Melvovex_StarCRM_Aagent.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_Bagent.Text != "")
            {
                row = table.NewRow();
                row[0] = "乙方代理人";
                row[1] = Melvovex_StarCRM_Bagent.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_ASignDate.Text != "")
            {
                row = table.NewRow();
                row[0] = "甲方签字日期";
                row[1] = Melvovex_StarCRM_ASignDate.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_BSginDate.Text != "")
            {
                row = table.NewRow();
                row[0] = "乙方签字日期";
                row[1] = Melvovex_StarCRM_BSginDate.Text;
                table.Rows.Add(row);
            }
           
          
            if (Melvovex_StarCRM_Department.Text != "")
            {
                row = table.NewRow();
                row[0] = "所在部门";
                row[1] = Melvovex_StarCRM_Department.Text;
                table.Rows.Add(row);
            }
            if (Melvovex_StarCRM_Info.Text != "")
            {
                row = table.NewRow();
                row[0] = "合同内容";
                row[1] = Melvovex_StarCRM_Info.Text;
                table.Rows.Add(row);
            }
            // Both session entries must be written before the redirect, because
            // Response.Redirect(url) ends the response and nothing after it runs.
            Session["PrintInfo"] = table;//存储
            Session["title"] = "合同管理";//存储标题
            // Index 0 goes to PrintInfo.aspx; any other index, including -1 when the list has no
            // items, goes to PrintInfoWord.aspx.
            if (PrintList.SelectedIndex == 0)
            {
                Response.Redirect("../include/PrintInfo.aspx");
            }
            else
            {
                Response.Redirect("../include/PrintInfoWord.aspx");
            }
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Leaves for Bargain.aspx without saving anything.
			Response.Redirect("Bargain.aspx");
		}

		/// <summary>
		/// Fills the form from the row whose Melvovex_StarCRM_Id equals the id query value. The id
		/// is parsed inside the try, so a non-numeric id raises a FormatException that lands in the
		/// catch and is shown in Msg instead of failing the page.
		/// </summary>
		private void ReadData()
		{
			string strSql ="";
			string idReceived=Request.QueryString["id"];
			try
			{
				strSql="select * from  [Melvovex_StarCRM_Bargain] where "+" Melvovex_StarCRM_Id="+Convert.ToInt32(idReceived);
                ADOHelper DB = new ADOHelper();
				OleDbDataReader dr;
				dr=DB.ExecuteRead(strSql);
				// Each matching row overwrites the controls, so if several rows matched the last
				// one's values would remain; with no match the controls keep their markup values.
				while(dr.Read())
				{
					Melvovex_StarCRM_Id.Text =dr["Melvovex_StarCRM_Id"].ToString();
                    Melvovex_StarCRM_Project.Text = dr["Melvovex_StarCRM_Project"].ToString();
                    Melvovex_StarCRM_subscribe.Text = dr["Melvovex_StarCRM_subscribe"].ToString();
                    Melvovex_StarCRM_A.Text = dr["Melvovex_StarCRM_A"].ToString();
                    Melvovex_StarCRM_B.Text = dr["Melvovex_StarCRM_B"].ToString();
                    Melvovex_StarCRM_Aagent.Text = dr["Melvovex_StarCRM_Aagent"].ToString();
                    Melvovex_StarCRM_Bagent.Text = dr["Melvovex_StarCRM_Bagent"].ToString();
                    Melvovex_StarCRM_ASignDate.Text = dr["Melvovex_StarCRM_ASignDate"].ToString();
                    Melvovex_StarCRM_BSginDate.Text = dr["Melvovex_StarCRM_BSginDate"].ToString();
                    Melvovex_StarCRM_Info.Text = dr["Melvovex_StarCRM_Info"].ToString();
                    Melvovex_StarCRM_Department.Text = dr["Melvovex_StarCRM_Department"].ToString();
                    // Any value other than exactly Y leaves the box unchecked, including DBNull,
                    // whose ToString is the empty string.
                    if ("Y" == dr["DeleteFlag"].ToString())
                    {
                        DeleteFlag.Checked = true;
                    }
                    else
                    {
                        DeleteFlag.Checked = false;
                    }
                    if ("Y" == dr["Melvovex_StarCRM_IsPublic"].ToString())
                    {
                        Melvovex_StarCRM_IsPublic.Checked = true;
                    }
                    else
                    {
                        Melvovex_StarCRM_IsPublic.Checked = false;
                    }
				}
				dr.Close();
				DB.Dispose();
			}
			catch(Exception theError)
			{
				Msg.Text=theError.Message;
			}
		}

		/// <summary>
		/// Doubles each single quote so a value stays inside its quoted SQL literal, so O'Neil
		/// becomes O''Neil. Null stays null, and concatenating null into the statement yields the
		/// empty literal ''.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// The parameters share names with the page's controls and shadow them, so inside this
		/// method Melvovex_StarCRM_Project and DeleteFlag are the passed strings, not the text box
		/// and check box.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Project,string Melvovex_StarCRM_subscribe,string Melvovex_StarCRM_A,string Melvovex_StarCRM_B,string Melvovex_StarCRM_Aagent,string Melvovex_StarCRM_Bagent,string Melvovex_StarCRM_ASignDate,string Melvovex_StarCRM_BSginDate,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			ADOHelper DB = new ADOHelper();

			string   strSql;
            // Every value, including the dates and the Y/N flags, is written as a quoted text
            // literal in the listed column order; the key column is not supplied.
            strSql = "insert into Melvovex_StarCRM_Bargain(Melvovex_StarCRM_Project,Melvovex_StarCRM_subscribe,Melvovex_StarCRM_A,Melvovex_StarCRM_B,Melvovex_StarCRM_Aagent,Melvovex_StarCRM_Bagent,Melvovex_StarCRM_ASignDate,Melvovex_StarCRM_BSginDate,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('" + SqlText(Melvovex_StarCRM_Project) + "','" + SqlText(Melvovex_StarCRM_subscribe) + "','" + SqlText(Melvovex_StarCRM_A) + "','" + SqlText(Melvovex_StarCRM_B) + "','" + SqlText(Melvovex_StarCRM_Aagent) + "','" + SqlText(Melvovex_StarCRM_Bagent) + "','" + SqlText(Melvovex_StarCRM_ASignDate) + "','" + SqlText(Melvovex_StarCRM_BSginDate) + "','" + SqlText(Melvovex_StarCRM_Info) + "','" + SqlText(Melvovex_StarCRM_Department) + "','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "')";

			// An exception from ExecuteUpdate propagates out through the click handler, so the
			// success message is set only after the statement returns.
			DB.ExecuteUpdate(strSql);
			DB.Dispose();
			Msg.Text="已成功添加记录";
		}

		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Project,string Melvovex_StarCRM_subscribe,string Melvovex_StarCRM_A,string Melvovex_StarCRM_B,string Melvovex_StarCRM_Aagent,string Melvovex_StarCRM_Bagent,string Melvovex_StarCRM_ASignDate,string Melvovex_StarCRM_BSginDate,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
            // Permission is checked here regardless of the button state, so a posted click from a
            // non-管理员 role changes nothing and only sets Msg; as in AddData, the parameter names
            // hide the controls.
            if (!GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "管理员"))
            {
                Msg.Text = "无权修改该记录";
                return;
            }
            ADOHelper DB = new ADOHelper();

            // The int key is appended unquoted in the WHERE clause, and all twelve other columns
            // are overwritten, so fields the user cleared are saved as empty text.
            string strSql = "update Melvovex_StarCRM_Bargain set Melvovex_StarCRM_Project='" + SqlText(Melvovex_StarCRM_Project) + "',Melvovex_StarCRM_subscribe='" + SqlText(Melvovex_StarCRM_subscribe) + "',Melvovex_StarCRM_A='" + SqlText(Melvovex_StarCRM_A) + "',Melvovex_StarCRM_B='" + SqlText(Melvovex_StarCRM_B) + "',Melvovex_StarCRM_Aagent='" + SqlText(Melvovex_StarCRM_Aagent) + "',Melvovex_StarCRM_Bagent='" + SqlText(Melvovex_StarCRM_Bagent) + "',Melvovex_StarCRM_ASignDate='" + SqlText(Melvovex_StarCRM_ASignDate) + "',Melvovex_StarCRM_BSginDate='" + SqlText(Melvovex_StarCRM_BSginDate) + "',Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "',Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + "";

			DB.ExecuteUpdate(strSql);
			DB.Dispose();
			Msg.Text="已成功修改记录";
		}
        /// <summary>
        /// Requires a project name and checks both signing date boxes with CheckType.IsDate; how an
        /// empty date is judged is left to Validator. Any row in the returned table counts as a
        /// failure: the table is bound to DGValidate and false is returned.
        /// </summary>
        private bool ValidateCustom()
        {
            ArrayList list = new ArrayList();

            list.Add(new ValidateInfo("项目名称", Melvovex_StarCRM_Project.Text, CheckType.IsNotEmpty));
            list.Add(new ValidateInfo("甲方签字日期", Melvovex_StarCRM_ASignDate.Text, CheckType.IsDate));
            list.Add(new ValidateInfo("乙方签字日期", Melvovex_StarCRM_BSginDate.Text, CheckType.IsDate));

            DataTable dt = Validator.ValidateList(list);

            if (dt.Rows.Count > 0)
            {
                DGValidate.DataSource = dt.DefaultView;
                DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;
            }

            // Hiding the grid on success clears errors left from an earlier failed postback.
            DGValidate.Visible = false;
            return true;

        }

        /// <summary>
        /// Inserts the current form values as a new record and leaves the edited record unchanged;
        /// the Id box is not passed, so the copy does not reuse its key.
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            if (!ValidateCustom())
                return;
            if (!GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "管理员"))
            {
                Msg.Text = "无权复制该记录";
                return;
            }
            AddData(Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text, Melvovex_StarCRM_A.Text, Melvovex_StarCRM_B.Text, Melvovex_StarCRM_Aagent.Text, Melvovex_StarCRM_Bagent.Text, Melvovex_StarCRM_ASignDate.Text, Melvovex_StarCRM_BSginDate.Text, Melvovex_StarCRM_Info.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
            // Replaces the message AddData just set with the copy message.
            Msg.Text = "已成功复制记录";
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The date text is wrapped in single quotes and appended to the query string as it
			// stands.
			Response.Redirect("../include/TimePast.aspx?StrTime="+"'"+Melvovex_StarCRM_ASignDate.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as ImageButton1_Click, but with the second signing date.
			Response.Redirect("../include/TimePast.aspx?StrTime="+"'"+Melvovex_StarCRM_BSginDate.Text+"'");
		}
	}
}
