/*
 * Shows and edits one row of the Melvovex_StarCRM_Client table in a web form, and can add a new
 * row or copy the shown one. On the first request, Page_Load picks add mode when the query string
 * has mode=add and edit mode otherwise. In edit mode ReadData fills the controls by id or StrName,
 * and then the client name drives BindFile, BindImage and the related-page links. Saving goes
 * through ValidateCustom and then AddData or EditData, and copying goes through NotOnly and
 * AddData. Role codes read from Session["RoleCode"] with GlobalWebData.IsIn decide which buttons
 * show and are checked again before any write.
 */
namespace WebOCRM.Crm
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using FreeTextBoxControls;

    using WebOCRM.include;

    /// <summary>
    /// Code-behind page whose protected fields are bound to the controls declared in the markup.
    /// The form's state lives in those controls and their view state between requests, so every
    /// handler reads the current record straight from the TextBox and CheckBox values.
    /// </summary>
    public class ClientEdit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        /// <summary>
        /// Key of the loaded row, filled by ReadData. EditData and Btcopy_Click pass it on as the
        /// record id, and BtSubmit_Click converts it with Convert.ToInt32, so in edit mode it must
        /// hold the integer read from the table.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label Label11;
        /// <summary>
        /// Saved as "Y" when checked and "N" when not, and ReadData checks it only when the stored
        /// value is exactly "Y".
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
        /// <summary>
        /// Stored as "Y"/"N" like the other flags. Page_Load disables it for every user and
        /// re-enables it only for the "管理员" role.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox DeleteFlag;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button5;
        /// <summary>
        /// Rich-text editor whose Text is HTML. Page_Load sets its design-mode stylesheet from
        /// Session["Css"], and BtPrint_Click prints it only when CheckBox1 is checked.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
        /// <summary>
        /// Hidden until the edit branch of Page_Load shows it, then toggled by Button5.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Button BtSubmit;
        protected System.Web.UI.WebControls.Button BtPrint;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// Shared status line: success and refusal messages go here, and every catch block writes
        /// the exception message here.
        /// </summary>
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ClinetType;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Character;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Vocation;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Relation;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Phone;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Fax;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_FirstTime;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_LatelyTime;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Country;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Provine;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Region;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_City;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_URL;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Postnum;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Address;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Email;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Mproduct;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Muser;
        protected System.Web.UI.WebControls.Label Label22;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Pdetp;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Mdept;
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Corporation;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Manager;
        protected System.Web.UI.WebControls.Label Label26;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Peoples;
        protected System.Web.UI.WebControls.Label Label27;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Turnover;
        protected System.Web.UI.WebControls.Label Label28;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Fstatus;
        protected System.Web.UI.WebControls.Label Label29;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_RegTime;
        protected System.Web.UI.WebControls.Label Label30;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Bank;
        protected System.Web.UI.WebControls.Label Label31;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_BankAccount;
        protected System.Web.UI.WebControls.Label Label32;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Farea;
        protected System.Web.UI.WebControls.Label Label33;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Tax;
        protected System.Web.UI.WebControls.Label Label34;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
        protected System.Web.UI.WebControls.Label Label36;
        protected System.Web.UI.WebControls.Label Label37;
        protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Recorder;
        /// <summary>
        /// Mirrors the stored Locked column. When it is checked on load, BtSubmit is disabled.
        /// EditData does not trust this box and re-reads the stored row instead.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Locked;
        /// <summary>
        /// When checked, BtPrint_Click adds the rich-text info field to the print table.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        /// <summary>
        /// When checked, BtPrint_Click adds every non-empty plain field to the print table, in a
        /// fixed order.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.Button Btcopy;
        protected System.Web.UI.WebControls.Button Btsearch;
        /// <summary>
        /// The six image buttons are shown on load only when their source field is non-empty. The
        /// first four send a date field to TimePast.aspx, and the last two open the named contact
        /// or employee.
        /// </summary>
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton Imagebutton2;
        protected System.Web.UI.WebControls.ImageButton Imagebutton3;
        protected System.Web.UI.WebControls.ImageButton Imagebutton4;
        protected System.Web.UI.WebControls.ImageButton ImageButton5;
        protected System.Web.UI.WebControls.ImageButton ImageButton6;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Label Label35;
        protected System.Web.UI.WebControls.Label Label38;
        protected System.Web.UI.WebControls.Label Label39;
        protected System.Web.UI.WebControls.Label Label40;
        protected System.Web.UI.WebControls.Label Label41;
        protected System.Web.UI.WebControls.Label Label42;
        protected System.Web.UI.WebControls.Label Label43;
        protected System.Web.UI.WebControls.Label Label44;
        protected System.Web.UI.WebControls.Label Label45;
        protected System.Web.UI.WebControls.Label Label46;
        protected System.Web.UI.WebControls.Label Label47;
        protected System.Web.UI.WebControls.Label Label48;
        protected System.Web.UI.WebControls.Label Label49;
        protected System.Web.UI.WebControls.Label Label50;
        /// <summary>
        /// Print target chooser: index 0 redirects to PrintInfo.aspx, and any other index redirects
        /// to PrintInfoWord.aspx.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList PrintList;
        /// <summary>
        /// Shows the table of failed checks returned by Validator.ValidateList, and is hidden again
        /// once validation passes.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGValidate;

        /// <summary>
        /// First-request setup only. It sets button captions and defaults, loads the record in edit
        /// mode, applies role rules to the controls, and finally decides which image buttons show
        /// from the field values just set.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first GET. On a postback the posted control values are already
            // loaded before Load, so reloading from the table here would overwrite the user's
            // edits before the click handler sees them.
            if (!IsPostBack) 
            {
                // Session["Css"] must be set; a missing key makes ToString throw
                // NullReferenceException. The same holds for Department, Name and RoleCode below.
                this.Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
                // Only the exact value "add" selects add mode; an absent or different mode value
                // falls to the edit branch.
                if (Request.QueryString["mode"]=="add")
                {
                    // In add mode there is no stored row yet, so print and copy are disabled and
                    // the caption reads as an add.
                    BtSubmit.Text="添加记录";
                    BtPrint.Enabled = false;
                    Btcopy.Enabled  = false;
                    
                    // Defaults the owner department, entry time and recorder from the session.
                    // DateTime.Now.ToString() uses the server culture's date format, and that text
                    // is later saved as typed.
                    this.Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
                    this.Melvovex_StarCRM_Time.Text=DateTime.Now.ToString();
                    this.Melvovex_StarCRM_Recorder.Text=Session["Name"].ToString();

                    // The related-page links need a saved client name, so Label42 to Label50 are
                    // hidden while adding.
                    this.Label42.Visible=false;
                    this.Label43.Visible=false;
                    this.Label44.Visible=false;
                    this.Label45.Visible=false;
                    this.Label46.Visible=false;
                    this.Label47.Visible=false;
                    this.Label48.Visible=false;
                    this.Label49.Visible=false;
                    this.Label50.Visible=false;
                }
                else
                {
                    // Edit branch. The caption changes, and Panel3 opens so the loaded data is
                    // visible.
                    BtSubmit.Text="修改记录";
                    this.Panel3.Visible = true;
                    // ReadData must run first, because the lock check and the name-based lookups
                    // below read the controls it fills.
                    ReadData();
                    // A row stored as locked can be viewed but not saved from this page.
                    if(this.Locked.Checked) 
                        this.BtSubmit.Enabled = false;
                    // Attachments are found by client name, not by id. If ReadData found no row
                    // the name is empty and the lookups search for an empty name.
                    BindFile(this.Melvovex_StarCRM_Name.Text);
                    BindImage(this.Melvovex_StarCRM_Name.Text);
                    // The name is URL-encoded once and reused in each link. For example "A&B Co"
                    // becomes "A%26B+Co", so the ampersand does not split the query string.
                    string clientParam = Server.UrlEncode(Melvovex_StarCRM_Name.Text);
                    this.Label42.Text  ="<a HREF=\"Linkman.aspx?Client=" + clientParam +"\" target=_blank>联系人</A>&nbsp;&nbsp;|";
                    this.Label44.Text  ="<a HREF=\"Project.aspx?strClient=" + clientParam +"\" target=_blank>机会项目</A>&nbsp;&nbsp;|";
                    this.Label45.Text  ="<a HREF=\"../Office/Bargain.aspx?Client=" + clientParam +"\" target=_blank>合同</A>&nbsp;&nbsp;|";
                    this.Label46.Text  ="<a HREF=\"../Employee/Plan.aspx?Client=" + clientParam +"\" target=_blank>任务</A>&nbsp;&nbsp;|";
                    this.Label47.Text  ="<a HREF=\"../Employee/Logs.aspx?Client=" + clientParam +"\" target=_blank>工作日志</A>&nbsp;&nbsp;|";
                    this.Label48.Text  ="<a HREF=\"Action.aspx?Client=" + clientParam +"\" target=_blank>行动计划</A>&nbsp;&nbsp;|";
                    this.Label49.Text  ="<a HREF=\"Service.aspx?Client=" + clientParam +"\" target=_blank>服务记录</A>&nbsp;&nbsp;|";
                    // Label50 and Label43 get plain text with no link, unlike the labels above.
                    this.Label50.Text  ="投诉&nbsp;&nbsp;|";
                    this.Label43.Text  ="订单&nbsp;&nbsp;|";
                }
                // Both admin-only checkboxes start disabled for everyone; the role check two steps
                // below is the only place that re-enables them.
                Locked.Enabled     = false;
                DeleteFlag.Enabled = false;
                // The "只读用户" and "录入员" roles lose the copy and save buttons. AddData, EditData and
                // Btcopy_Click repeat this role test on the server, so hiding the buttons is not
                // the only guard.
                if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员")) 
                {
                    this.Btcopy.Visible=false;
                    this.BtSubmit.Visible=false;
                }
                // Only the "管理员" role may change the Locked and DeleteFlag boxes.
                if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
                {
                    Locked.Enabled     = true;
                    DeleteFlag.Enabled = true;
                }

                // Runs after both branches, so in add mode Melvovex_StarCRM_Time already holds the
                // current time and Imagebutton4 shows, while the empty Linkman field keeps
                // ImageButton5 hidden.
                ImageButton1.Visible = this.Melvovex_StarCRM_FirstTime.Text!=""?true:false;
                Imagebutton2.Visible = this.Melvovex_StarCRM_LatelyTime.Text!=""?true:false;
                Imagebutton3.Visible =this.Melvovex_StarCRM_RegTime.Text!=""?true:false;
                Imagebutton4.Visible = this.Melvovex_StarCRM_Time.Text!=""?true:false;
                ImageButton5.Visible = this.Melvovex_StarCRM_Linkman.Text!=""?true:false;
                ImageButton6.Visible = this.Melvovex_StarCRM_Employee.Text!=""?true:false;
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent must run before base.OnInit so that the click handlers and the Load
        /// handler are attached before the page raises those events. Without it, Page_Load and
        /// every button would do nothing.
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
            this.ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton5_Click);
            this.ImageButton6.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton6_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
            this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
            this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal by doubling each single
        /// quote; null becomes an empty string. For example O'Neil becomes O''Neil, which the
        /// database reads back as O'Neil.
        /// </summary>
        private static string SqlText(string str)
        {
            return str == null ? "" : str.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when at least one client row already has exactly this name, and false when
        /// none does. Callers treat true as a duplicate and refuse to insert. On any error it
        /// writes the message to Msg and returns false, so the caller goes on.
        /// </summary>
        private bool NotOnly(string str)
        {
            // The name is placed in a quoted literal through SqlText, so apostrophes in client
            // names do not end the string.
            string strSql="select Melvovex_StarCRM_Name from  [Melvovex_StarCRM_Client] where  Melvovex_StarCRM_Name='" + SqlText(str) +"'";
            try
            {
                ADOHelper adoh = new ADOHelper();
                System.Data.OleDb.OleDbDataReader adoDr = adoh.ExecuteRead(strSql);
                // A single Read is enough, since only whether any row exists matters.
                bool found = adoDr.Read();
                // The reader is closed before the helper is disposed.
                adoDr.Close();
                adoh.Dispose();
                return found;
            }
            catch(Exception ex)
            {
                Msg.Text=ex.Message;
            }
			// Reached only after an exception, so a failed lookup reports no duplicate.
			return false;
        }

        /// <summary>
        /// Appends one link per file row of this client with DeleteFlag 'N' to Label40. Label40's
        /// text is extended rather than replaced, so it relies on being called once per first load,
        /// with view state keeping the result on postbacks.
        /// </summary>
        private void BindFile(string str)
        {
            // Rows marked deleted are excluded, and the client name is matched exactly.
            string strSql="select Melvovex_StarCRM_Name,Melvovex_StarCRM_id,Melvovex_StarCRM_Info from  [Melvovex_StarCRM_File] where  Melvovex_StarCRM_Client='" + SqlText(str) +"' and DeleteFlag='N'";
            try
            {
                ADOHelper adoh = new ADOHelper();
                System.Data.OleDb.OleDbDataReader adoDr = adoh.ExecuteRead(strSql);
                while(adoDr.Read())
                {
                    // Each entry links to File.aspx in view mode by the URL-encoded id. The stored
                    // name is HTML-attribute-encoded for the tooltip, and the description is
                    // HTML-encoded and shortened to its first 16 characters. For example, a
                    // 20-character description shows characters 0 to 15, and a 10-character one
                    // shows whole.
                    this.Label40.Text=
                        this.Label40.Text + "|&nbsp;<A HREF=\"../Office/File.aspx?file_id=" + Server.UrlEncode(adoDr["Melvovex_StarCRM_id"].ToString()) +"&mode=view\" title=\"" + HttpUtility.HtmlAttributeEncode(adoDr["Melvovex_StarCRM_Name"].ToString()) +"\" target=_blank>"
                        + Server.HtmlEncode(adoDr["Melvovex_StarCRM_Info"].ToString().Length>16? adoDr["Melvovex_StarCRM_Info"].ToString().Substring(0,16):adoDr["Melvovex_StarCRM_Info"].ToString())
                        + "</A>&nbsp;&nbsp;";
                }
                // Cleanup runs only when the loop finishes; an exception skips it and goes to Msg.
                adoh.Dispose();
                adoDr.Close();
            }
            catch(Exception ex)
            {
                Msg.Text=ex.Message;
            }
        }
        /// <summary>
        /// Same pattern as BindFile, but for image rows, and the results go to Label41. The href
        /// points at ../UploadIMG/ plus the stored name, which is path-encoded and then
        /// attribute-encoded so spaces and quotes in a file name keep the markup intact.
        /// </summary>
        private void BindImage(string str)
        {
            string strSql="select Melvovex_StarCRM_Name,Melvovex_StarCRM_id,Melvovex_StarCRM_Info from  [Melvovex_StarCRM_Image] where  Melvovex_StarCRM_Client='" + SqlText(str) +"' and DeleteFlag='N'";
            try
            {
                ADOHelper adoh = new ADOHelper();
                System.Data.OleDb.OleDbDataReader adoDr = adoh.ExecuteRead(strSql);
                while(adoDr.Read())
                {
                    // The link target is built from the image's stored name, while the visible
                    // text is the description shortened to 16 characters.
                    this.Label41.Text=
                        this.Label41.Text + "|&nbsp;<A HREF=\"../UploadIMG/" + HttpUtility.HtmlAttributeEncode(Server.UrlPathEncode(adoDr["Melvovex_StarCRM_Name"].ToString())) + "\" title=\"" + HttpUtility.HtmlAttributeEncode(adoDr["Melvovex_StarCRM_Name"].ToString()) +"\" target=_blank>"
                        + Server.HtmlEncode(adoDr["Melvovex_StarCRM_Info"].ToString().Length>16? adoDr["Melvovex_StarCRM_Info"].ToString().Substring(0,16):adoDr["Melvovex_StarCRM_Info"].ToString())
                        + "</A>&nbsp;&nbsp;";
                }
                adoh.Dispose();
                adoDr.Close();
            }
            catch(Exception ex)
            {
                Msg.Text=ex.Message;
            }
        }

        /// <summary>
        /// Save button. It validates the form first, then inserts in add mode or updates the loaded
        /// row in edit mode. Role and lock checks happen inside AddData and EditData, not here.
        /// </summary>
        private void BtSubmit_Click(object sender, System.EventArgs e)
        {
            // If validation fails, DGValidate shows the errors and nothing is written.
            if (!this.ValidateCustom()) return;

            // The mode is read again from the query string on each postback, so the page URL, not
            // view state, decides between insert and update.
            if(Request.QueryString["mode"]=="add")
            {
                // Only inserts check for a duplicate name. Updates may rename a client to a name
                // another row already uses.
                if(this.NotOnly(Melvovex_StarCRM_Name.Text))
                {
                    Msg.Text="请确保客户名的唯一性！建议您修改客户名称后再复制";
                    return;
                }	
                AddData( Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_ClinetType.Text,Melvovex_StarCRM_Character.Text,Melvovex_StarCRM_Vocation.Text,Melvovex_StarCRM_Relation.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_FirstTime.Text,Melvovex_StarCRM_LatelyTime.Text,Melvovex_StarCRM_Country.Text,Melvovex_StarCRM_Provine.Text,Melvovex_StarCRM_Region.Text,Melvovex_StarCRM_City.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Email.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_Mproduct.Text,Melvovex_StarCRM_Muser.Text,Melvovex_StarCRM_Pdetp.Text,Melvovex_StarCRM_Mdept.Text,Melvovex_StarCRM_Corporation.Text,Melvovex_StarCRM_Manager.Text,Melvovex_StarCRM_Peoples.Text==""?0:Convert.ToInt32(Melvovex_StarCRM_Peoples.Text),Melvovex_StarCRM_Turnover.Text==""?0:Convert.ToDouble(Melvovex_StarCRM_Turnover.Text),Melvovex_StarCRM_RegTime.Text,Melvovex_StarCRM_Bank.Text,Melvovex_StarCRM_BankAccount.Text,Melvovex_StarCRM_Fstatus.Text,Melvovex_StarCRM_Farea.Text,Melvovex_StarCRM_Tax.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Recorder.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N",this.Locked.Checked?"Y":"N");
            }
            else 
            {
                // Same arguments as the insert, plus the integer id from the hidden key field,
                // which Convert.ToInt32 requires to be numeric.
                EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_ClinetType.Text,Melvovex_StarCRM_Character.Text,Melvovex_StarCRM_Vocation.Text,Melvovex_StarCRM_Relation.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_FirstTime.Text,Melvovex_StarCRM_LatelyTime.Text,Melvovex_StarCRM_Country.Text,Melvovex_StarCRM_Provine.Text,Melvovex_StarCRM_Region.Text,Melvovex_StarCRM_City.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Email.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_Mproduct.Text,Melvovex_StarCRM_Muser.Text,Melvovex_StarCRM_Pdetp.Text,Melvovex_StarCRM_Mdept.Text,Melvovex_StarCRM_Corporation.Text,Melvovex_StarCRM_Manager.Text,Melvovex_StarCRM_Peoples.Text==""?0:Convert.ToInt32(Melvovex_StarCRM_Peoples.Text),Melvovex_StarCRM_Turnover.Text==""?0:Convert.ToDouble(Melvovex_StarCRM_Turnover.Text),Melvovex_StarCRM_RegTime.Text,Melvovex_StarCRM_Bank.Text,Melvovex_StarCRM_BankAccount.Text,Melvovex_StarCRM_Fstatus.Text,Melvovex_StarCRM_Farea.Text,Melvovex_StarCRM_Tax.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Recorder.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N",this.Locked.Checked?"Y":"N");
            }
        }

        /// <summary>
        /// Builds a two-column table of description and value from the form, leaving out empty
        /// fields. It stores the table and a title in the session, then redirects to the print page
        /// chosen in PrintList.
        /// </summary>
        private void BtPrint_Click(object sender, System.EventArgs e)
        {
            DataTable _PrintInfo = new DataTable();
            // The column captions are the labels the print page receives; every row below fills
            // index 0 with a caption and index 1 with the field text.
            _PrintInfo.Columns.Add(new DataColumn("描述", typeof(string)));
            _PrintInfo.Columns.Add(new DataColumn("对应值", typeof(string)));
            DataRow row;

            // Each block below follows one pattern: skip an empty field, otherwise add a row with
            // a fixed caption and the field's current text. The rows come out in this order, not
            // in the order of the form layout.
            if(this.CheckBox2.Checked)
            {
                if(this.Melvovex_StarCRM_Id.Text != "")
                {
                    // The id row appears only in edit mode, because add mode leaves the key field
                    // empty.
                    row = _PrintInfo.NewRow();
                    row[0] = "编号";
                    row[1] = Melvovex_StarCRM_Id.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Name.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "客户名称";
                    row[1] = Melvovex_StarCRM_Name.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Linkman.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "主要联系人";
                    row[1] = Melvovex_StarCRM_Linkman.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_ClinetType.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "客户类别";
                    row[1] = Melvovex_StarCRM_ClinetType.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Character.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "客户性质";
                    row[1] = Melvovex_StarCRM_Character.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Vocation.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "所处行业";
                    row[1] = Melvovex_StarCRM_Vocation.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Relation.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "商业关系";
                    row[1] = Melvovex_StarCRM_Relation.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Phone.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "电话";
                    row[1] = Melvovex_StarCRM_Phone.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Fax.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "传真";
                    row[1] = Melvovex_StarCRM_Fax.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Employee.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "跟进员工";
                    row[1] = Melvovex_StarCRM_Employee.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_FirstTime.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "第一次会谈时间";
                    row[1] = Melvovex_StarCRM_FirstTime.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_LatelyTime.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "最近联络时间";
                    row[1] = Melvovex_StarCRM_LatelyTime.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Country.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "国家";
                    row[1] = Melvovex_StarCRM_Country.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Provine.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "省份";
                    row[1] = Melvovex_StarCRM_Provine.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Region.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "地区";
                    row[1] = Melvovex_StarCRM_Region.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_City.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "城市";
                    row[1] = Melvovex_StarCRM_City.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_URL.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "公司主页";
                    row[1] = Melvovex_StarCRM_URL.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Email.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "电子邮件";
                    row[1] = Melvovex_StarCRM_Email.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Address.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "地址";
                    row[1] = Melvovex_StarCRM_Address.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Postnum.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "邮编";
                    row[1] = Melvovex_StarCRM_Postnum.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Mproduct.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "主要产品";
                    row[1] = Melvovex_StarCRM_Mproduct.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Muser.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "主要用户";
                    row[1] = Melvovex_StarCRM_Muser.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Pdetp.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "上级机构";
                    row[1] = Melvovex_StarCRM_Pdetp.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Mdept.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "主要机构";
                    row[1] = Melvovex_StarCRM_Mdept.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Corporation.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "法人代表";
                    row[1] = Melvovex_StarCRM_Corporation.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Manager.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "总经理";
                    row[1] = Melvovex_StarCRM_Manager.Text;
                    _PrintInfo.Rows.Add(row);
                }
                // The count and turnover are printed as typed, not as the 0 that saving would
                // store for an empty value; empty ones are simply left out.
                if(this.Melvovex_StarCRM_Peoples.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "员工数";
                    row[1] = Melvovex_StarCRM_Peoples.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Turnover.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "年营业额";
                    row[1] = Melvovex_StarCRM_Turnover.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Fstatus.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "财务状况";
                    row[1] = Melvovex_StarCRM_Fstatus.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_RegTime.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "注册时间";
                    row[1] = Melvovex_StarCRM_RegTime.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Bank.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "开户银行";
                    row[1] = Melvovex_StarCRM_Bank.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_BankAccount.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "银行账号";
                    row[1] = Melvovex_StarCRM_BankAccount.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Farea.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "经营范围";
                    row[1] = Melvovex_StarCRM_Farea.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Tax.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "税号";
                    row[1] = Melvovex_StarCRM_Tax.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Department.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "相关部门";
                    row[1] = Melvovex_StarCRM_Department.Text;
                    _PrintInfo.Rows.Add(row);
                }
                // In add mode this is the default time that Page_Load set, so the row is present
                // even before saving.
                if(this.Melvovex_StarCRM_Time.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "录入时间";
                    row[1] = Melvovex_StarCRM_Time.Text;
                    _PrintInfo.Rows.Add(row);
                }
                if(this.Melvovex_StarCRM_Recorder.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "录入人员";
                    row[1] = Melvovex_StarCRM_Recorder.Text;
                    _PrintInfo.Rows.Add(row);
                }
            }

            // The rich-text field is handled on its own so its HTML can be printed or left out
            // independently of the other fields.
            if(this.CheckBox1.Checked)
            {
                if(this.Melvovex_StarCRM_Info.Text != "")
                {
                    row = _PrintInfo.NewRow();
                    row[0] = "备注";
                    // The value is the editor's HTML as is, so the print page receives markup
                    // rather than plain text.
                    row[1] = Melvovex_StarCRM_Info.Text;
                    _PrintInfo.Rows.Add(row);
                }
            }

            // If both checkboxes are unchecked, an empty table is still stored and the redirect
            // still happens.
            Session["PrintInfo"] = _PrintInfo;
            Session["title"] = "客户资料";

            // Response.Redirect(string) ends the current response, so nothing runs after either
            // branch.
            if(this.PrintList.SelectedIndex==0)
            {
                Response.Redirect("../include/PrintInfo.aspx");
            }
            else
            {
                Response.Redirect("../include/PrintInfoWord.aspx");
            }
        }

        /// <summary>
        /// Goes back to the client list page.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Client.aspx");
        }

        /// <summary>
        /// Shows or hides Panel1; its visibility is kept in view state between postbacks.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
               this.Panel1.Visible =!(this.Panel1.Visible);
        }

        /// <summary>
        /// Shows or hides Panel3, the panel the edit branch opens on load.
        /// </summary>
        private void Button5_Click(object sender, System.EventArgs e)
        {
            this.Panel3.Visible = !(this.Panel3.Visible);
        }

        /// <summary>
        /// Loads one client row into the controls. It selects by the numeric id query value or by
        /// the StrName query value, and StrName wins when both are present because it is assigned
        /// last. The Y/N flag columns become checkbox states.
        /// </summary>
        private void ReadData()
        {
            string strSql = "";
            string id = Request.QueryString["id"];
            string StrName = Request.QueryString["StrName"];
            int idValue;
            // A non-numeric id fails TryParse and is ignored, so only an integer reaches the SQL
            // text. For example, id=42 gives "where Melvovex_StarCRM_Id=42", while id=abc leaves
            // the query empty.
            if (id != null && int.TryParse(id, out idValue))
            {
                strSql = "select * from  [Melvovex_StarCRM_Client] where  Melvovex_StarCRM_Id=" + idValue;
            }
            if (StrName != null)
            {
                // Lookup by exact name, limited to one row with top 1. The name goes through
                // SqlText like every other quoted value.
                strSql = "select top 1 * from  [Melvovex_StarCRM_Client] where  Melvovex_StarCRM_Name='" + SqlText(StrName) + "'";
            }
            // With neither query value the SQL text stays empty; anything thrown while running it
            // is caught below and shown in Msg.
            try
            {
                ADOHelper adoh = new ADOHelper();
                System.Data.OleDb.OleDbDataReader adoDr = adoh.ExecuteRead(strSql);
                // If no row matches, the controls keep their empty values, including the key field
                // that saving later converts to an integer. If several rows came back, the last
                // one read would fill the form.
                while (adoDr.Read())
                {
                    Melvovex_StarCRM_Id.Text = adoDr["Melvovex_StarCRM_Id"].ToString();
                    Melvovex_StarCRM_Name.Text = adoDr["Melvovex_StarCRM_Name"].ToString();
                    Melvovex_StarCRM_Linkman.Text = adoDr["Melvovex_StarCRM_Linkman"].ToString();
                    Melvovex_StarCRM_ClinetType.Text = adoDr["Melvovex_StarCRM_ClinetType"].ToString();
                    Melvovex_StarCRM_Character.Text = adoDr["Melvovex_StarCRM_Character"].ToString();
                    Melvovex_StarCRM_Vocation.Text = adoDr["Melvovex_StarCRM_Vocation"].ToString();
                    Melvovex_StarCRM_Relation.Text = adoDr["Melvovex_StarCRM_Relation"].ToString();
                    Melvovex_StarCRM_Employee.Text = adoDr["Melvovex_StarCRM_Employee"].ToString();
                    Melvovex_StarCRM_FirstTime.Text = adoDr["Melvovex_StarCRM_FirstTime"].ToString();
                    Melvovex_StarCRM_LatelyTime.Text = adoDr["Melvovex_StarCRM_LatelyTime"].ToString();
                    Melvovex_StarCRM_Country.Text = adoDr["Melvovex_StarCRM_Country"].ToString();
                    Melvovex_StarCRM_Provine.Text = adoDr["Melvovex_StarCRM_Provine"].ToString();
                    Melvovex_StarCRM_Region.Text = adoDr["Melvovex_StarCRM_Region"].ToString();
                    Melvovex_StarCRM_City.Text = adoDr["Melvovex_StarCRM_City"].ToString();
                    Melvovex_StarCRM_Phone.Text = adoDr["Melvovex_StarCRM_Phone"].ToString();
                    Melvovex_StarCRM_Fax.Text = adoDr["Melvovex_StarCRM_Fax"].ToString();
                    Melvovex_StarCRM_Email.Text = adoDr["Melvovex_StarCRM_Email"].ToString();
                    Melvovex_StarCRM_URL.Text = adoDr["Melvovex_StarCRM_URL"].ToString();
                    Melvovex_StarCRM_Address.Text = adoDr["Melvovex_StarCRM_Address"].ToString();
                    Melvovex_StarCRM_Postnum.Text = adoDr["Melvovex_StarCRM_Postnum"].ToString();
                    Melvovex_StarCRM_Mproduct.Text = adoDr["Melvovex_StarCRM_Mproduct"].ToString();
                    Melvovex_StarCRM_Muser.Text = adoDr["Melvovex_StarCRM_Muser"].ToString();
                    Melvovex_StarCRM_Pdetp.Text = adoDr["Melvovex_StarCRM_Pdetp"].ToString();
                    Melvovex_StarCRM_Mdept.Text = adoDr["Melvovex_StarCRM_Mdept"].ToString();
                    Melvovex_StarCRM_Corporation.Text = adoDr["Melvovex_StarCRM_Corporation"].ToString();
                    Melvovex_StarCRM_Manager.Text = adoDr["Melvovex_StarCRM_Manager"].ToString();
                    Melvovex_StarCRM_Peoples.Text = adoDr["Melvovex_StarCRM_Peoples"].ToString();
                    Melvovex_StarCRM_Turnover.Text = adoDr["Melvovex_StarCRM_Turnover"].ToString();
                    Melvovex_StarCRM_RegTime.Text = adoDr["Melvovex_StarCRM_RegTime"].ToString();
                    Melvovex_StarCRM_Bank.Text = adoDr["Melvovex_StarCRM_Bank"].ToString();
                    Melvovex_StarCRM_BankAccount.Text = adoDr["Melvovex_StarCRM_BankAccount"].ToString();
                    Melvovex_StarCRM_Fstatus.Text = adoDr["Melvovex_StarCRM_Fstatus"].ToString();
                    Melvovex_StarCRM_Farea.Text = adoDr["Melvovex_StarCRM_Farea"].ToString();
                    Melvovex_StarCRM_Tax.Text = adoDr["Melvovex_StarCRM_Tax"].ToString();
                    Melvovex_StarCRM_Info.Text = adoDr["Melvovex_StarCRM_Info"].ToString();
                    Melvovex_StarCRM_Department.Text = adoDr["Melvovex_StarCRM_Department"].ToString();
                    Melvovex_StarCRM_Time.Text = adoDr["Melvovex_StarCRM_Time"].ToString();
                    Melvovex_StarCRM_Recorder.Text = adoDr["Melvovex_StarCRM_Recorder"].ToString();
					// Each flag is checked only for the exact value "Y". "N", any other text, and
					// a database null (which ToString turns into an empty string) all leave the
					// box unchecked.
					if ("Y"==adoDr["DeleteFlag"].ToString())
					{
						this.DeleteFlag.Checked=true;
					}
					else
					{
						this.DeleteFlag.Checked=false;
					}
					if ("Y"==adoDr["Melvovex_StarCRM_IsPublic"].ToString())
					{
						this.Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						this.Melvovex_StarCRM_IsPublic.Checked=false;
					}
					if ("Y"==adoDr["Locked"].ToString())
					{
						this.Locked.Checked=true;
					}
					else
					{
						this.Locked.Checked=false;
					}
                }
                // As in the bind methods, cleanup is skipped when an exception jumps to the catch.
                adoh.Dispose();
                adoDr.Close();
            }
            catch (Exception ex)
            {
                Msg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Inserts one client row from the given values after refusing the "只读用户" and "录入员" roles.
        /// Every string goes into a quoted literal through SqlText, while the employee count and
        /// turnover go in unquoted as numbers.
        /// </summary>
        private void AddData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_ClinetType,string Melvovex_StarCRM_Character,string Melvovex_StarCRM_Vocation,string Melvovex_StarCRM_Relation,string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_FirstTime,string Melvovex_StarCRM_LatelyTime,string Melvovex_StarCRM_Country,string Melvovex_StarCRM_Provine,string Melvovex_StarCRM_Region,string Melvovex_StarCRM_City,string Melvovex_StarCRM_Phone,string Melvovex_StarCRM_Fax,string Melvovex_StarCRM_Email,string Melvovex_StarCRM_URL,string Melvovex_StarCRM_Address,string Melvovex_StarCRM_Postnum,string Melvovex_StarCRM_Mproduct,string Melvovex_StarCRM_Muser,string Melvovex_StarCRM_Pdetp,string Melvovex_StarCRM_Mdept,string Melvovex_StarCRM_Corporation,string Melvovex_StarCRM_Manager,int Melvovex_StarCRM_Peoples,double Melvovex_StarCRM_Turnover,string Melvovex_StarCRM_RegTime,string Melvovex_StarCRM_Bank,string Melvovex_StarCRM_BankAccount,string Melvovex_StarCRM_Fstatus,string Melvovex_StarCRM_Farea,string Melvovex_StarCRM_Tax,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Recorder,string Melvovex_StarCRM_IsPublic,string DeleteFlag,string Locked)
        {
            // Server-side repeat of the role rule that Page_Load applies to the buttons, so a
            // posted click from a restricted role still writes nothing.
            if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
            {
                Msg.Text = "无权添加记录";
                return;
            }
            ADOHelper adoh = new ADOHelper();
            // The column list and the values list must stay in the same order. Adding or moving a
            // column means changing both lists, and the parameter list, in step.
            string strSql = "insert into Melvovex_StarCRM_Client(Melvovex_StarCRM_Name, Melvovex_StarCRM_Linkman, Melvovex_StarCRM_ClinetType, Melvovex_StarCRM_Character, Melvovex_StarCRM_Vocation, Melvovex_StarCRM_Relation, Melvovex_StarCRM_Employee, Melvovex_StarCRM_FirstTime, Melvovex_StarCRM_LatelyTime, Melvovex_StarCRM_Country, Melvovex_StarCRM_Provine, Melvovex_StarCRM_Region, Melvovex_StarCRM_City, Melvovex_StarCRM_Phone, Melvovex_StarCRM_Fax, Melvovex_StarCRM_Email, Melvovex_StarCRM_URL, Melvovex_StarCRM_Address, Melvovex_StarCRM_Postnum, Melvovex_StarCRM_Mproduct, Melvovex_StarCRM_Muser, Melvovex_StarCRM_Pdetp, Melvovex_StarCRM_Mdept, Melvovex_StarCRM_Corporation, Melvovex_StarCRM_Manager, Melvovex_StarCRM_Peoples, Melvovex_StarCRM_Turnover, Melvovex_StarCRM_RegTime, Melvovex_StarCRM_Bank, Melvovex_StarCRM_BankAccount, Melvovex_StarCRM_Fstatus, Melvovex_StarCRM_Farea, Melvovex_StarCRM_Tax, Melvovex_StarCRM_Info, Melvovex_StarCRM_Department, Melvovex_StarCRM_Time, Melvovex_StarCRM_Recorder, Melvovex_StarCRM_IsPublic, DeleteFlag, Locked)"
                + " values ('" + SqlText(Melvovex_StarCRM_Name) + "','" + SqlText(Melvovex_StarCRM_Linkman) + "','" + SqlText(Melvovex_StarCRM_ClinetType) + "','" + SqlText(Melvovex_StarCRM_Character) + "','" + SqlText(Melvovex_StarCRM_Vocation) + "','" + SqlText(Melvovex_StarCRM_Relation) + "','" + SqlText(Melvovex_StarCRM_Employee) + "','" + SqlText(Melvovex_StarCRM_FirstTime) + "','" + SqlText(Melvovex_StarCRM_LatelyTime) + "','" + SqlText(Melvovex_StarCRM_Country) + "','" + SqlText(Melvovex_StarCRM_Provine) + "','" + SqlText(Melvovex_StarCRM_Region) + "','" + SqlText(Melvovex_StarCRM_City) + "','" + SqlText(Melvovex_StarCRM_Phone) + "','" + SqlText(Melvovex_StarCRM_Fax) + "','" + SqlText(Melvovex_StarCRM_Email) + "','" + SqlText(Melvovex_StarCRM_URL) + "','" + SqlText(Melvovex_StarCRM_Address) + "','" + SqlText(Melvovex_StarCRM_Postnum) + "','" + SqlText(Melvovex_StarCRM_Mproduct) + "','" + SqlText(Melvovex_StarCRM_Muser) + "','" + SqlText(Melvovex_StarCRM_Pdetp) + "','" + SqlText(Melvovex_StarCRM_Mdept) + "','" + SqlText(Melvovex_StarCRM_Corporation) + "','" + SqlText(Melvovex_StarCRM_Manager) + "'," + Melvovex_StarCRM_Peoples + "," + Melvovex_StarCRM_Turnover + ",'" + SqlText(Melvovex_StarCRM_RegTime) + "','" + SqlText(Melvovex_StarCRM_Bank) + "','" + SqlText(Melvovex_StarCRM_BankAccount) + "','" + SqlText(Melvovex_StarCRM_Fstatus) + "','" + SqlText(Melvovex_StarCRM_Farea) + "','" + SqlText(Melvovex_StarCRM_Tax) + "','" + SqlText(Melvovex_StarCRM_Info) + "','" + SqlText(Melvovex_StarCRM_Department) + "','" + SqlText(Melvovex_StarCRM_Time) + "','" + SqlText(Melvovex_StarCRM_Recorder) + "','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "','" + SqlText(Locked) + "')";
            // There is no try/catch, so a database error propagates out of the click handler and
            // the success message is never set.
            adoh.ExecuteUpdate(strSql);
            adoh.Dispose();
            Msg.Text = "已成功添加记录";
        }
        /// <summary>
        /// Updates the row with the given id from the form values. It first reloads the stored row
        /// through GlobalWebData.StoredRecord and refuses when no row is found, when the stored
        /// Locked value is "Y", or when the user has a restricted role.
        /// </summary>
        private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_ClinetType,string Melvovex_StarCRM_Character,string Melvovex_StarCRM_Vocation,string Melvovex_StarCRM_Relation,string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_FirstTime,string Melvovex_StarCRM_LatelyTime,string Melvovex_StarCRM_Country,string Melvovex_StarCRM_Provine,string Melvovex_StarCRM_Region,string Melvovex_StarCRM_City,string Melvovex_StarCRM_Phone,string Melvovex_StarCRM_Fax,string Melvovex_StarCRM_Email,string Melvovex_StarCRM_URL,string Melvovex_StarCRM_Address,string Melvovex_StarCRM_Postnum,string Melvovex_StarCRM_Mproduct,string Melvovex_StarCRM_Muser,string Melvovex_StarCRM_Pdetp,string Melvovex_StarCRM_Mdept,string Melvovex_StarCRM_Corporation,string Melvovex_StarCRM_Manager,int Melvovex_StarCRM_Peoples,double Melvovex_StarCRM_Turnover,string Melvovex_StarCRM_RegTime,string Melvovex_StarCRM_Bank,string Melvovex_StarCRM_BankAccount,string Melvovex_StarCRM_Fstatus,string Melvovex_StarCRM_Farea,string Melvovex_StarCRM_Tax,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Recorder,string Melvovex_StarCRM_IsPublic,string DeleteFlag,string Locked)
        {
            DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_Client", Melvovex_StarCRM_Id.ToString());
            // The lock test reads the stored row, not the form checkbox, so a row saved as locked
            // cannot be changed here at all, including clearing its lock.
            if (stored == null || "Y" == stored["Locked"].ToString() || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
            {
                Msg.Text = "无权修改该记录";
                return;
            }
            ADOHelper adoh = new ADOHelper();
            // Every editable column is rewritten, not just the changed ones, and the row is chosen
            // by the integer id in the where clause.
            string strSql = "update Melvovex_StarCRM_Client set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name) + "', Melvovex_StarCRM_Linkman='" + SqlText(Melvovex_StarCRM_Linkman) + "', Melvovex_StarCRM_ClinetType='" + SqlText(Melvovex_StarCRM_ClinetType) + "', Melvovex_StarCRM_Character='" + SqlText(Melvovex_StarCRM_Character) + "', Melvovex_StarCRM_Vocation='" + SqlText(Melvovex_StarCRM_Vocation) + "', Melvovex_StarCRM_Relation='" + SqlText(Melvovex_StarCRM_Relation) + "', Melvovex_StarCRM_Employee='" + SqlText(Melvovex_StarCRM_Employee) + "', Melvovex_StarCRM_FirstTime='" + SqlText(Melvovex_StarCRM_FirstTime) + "', Melvovex_StarCRM_LatelyTime='" + SqlText(Melvovex_StarCRM_LatelyTime) + "', Melvovex_StarCRM_Country='" + SqlText(Melvovex_StarCRM_Country) + "', Melvovex_StarCRM_Provine='" + SqlText(Melvovex_StarCRM_Provine) + "', Melvovex_StarCRM_Region='" + SqlText(Melvovex_StarCRM_Region) + "', Melvovex_StarCRM_City='" + SqlText(Melvovex_StarCRM_City) + "', Melvovex_StarCRM_Phone='" + SqlText(Melvovex_StarCRM_Phone) + "', Melvovex_StarCRM_Fax='" + SqlText(Melvovex_StarCRM_Fax) + "', Melvovex_StarCRM_Email='" + SqlText(Melvovex_StarCRM_Email) + "', Melvovex_StarCRM_URL='" + SqlText(Melvovex_StarCRM_URL) + "', Melvovex_StarCRM_Address='" + SqlText(Melvovex_StarCRM_Address) + "', Melvovex_StarCRM_Postnum='" + SqlText(Melvovex_StarCRM_Postnum) + "', Melvovex_StarCRM_Mproduct='" + SqlText(Melvovex_StarCRM_Mproduct) + "', Melvovex_StarCRM_Muser='" + SqlText(Melvovex_StarCRM_Muser) + "', Melvovex_StarCRM_Pdetp='" + SqlText(Melvovex_StarCRM_Pdetp) + "', Melvovex_StarCRM_Mdept='" + SqlText(Melvovex_StarCRM_Mdept) + "', Melvovex_StarCRM_Corporation='" + SqlText(Melvovex_StarCRM_Corporation) + "', Melvovex_StarCRM_Manager='" + SqlText(Melvovex_StarCRM_Manager) + "', Melvovex_StarCRM_Peoples=" + Melvovex_StarCRM_Peoples + ", Melvovex_StarCRM_Turnover=" + Melvovex_StarCRM_Turnover + ", Melvovex_StarCRM_RegTime='" + SqlText(Melvovex_StarCRM_RegTime) + "', Melvovex_StarCRM_Bank='" + SqlText(Melvovex_StarCRM_Bank) + "', Melvovex_StarCRM_BankAccount='" + SqlText(Melvovex_StarCRM_BankAccount) + "', Melvovex_StarCRM_Fstatus='" + SqlText(Melvovex_StarCRM_Fstatus) + "', Melvovex_StarCRM_Farea='" + SqlText(Melvovex_StarCRM_Farea) + "', Melvovex_StarCRM_Tax='" + SqlText(Melvovex_StarCRM_Tax) + "', Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "', Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "', Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time) + "', Melvovex_StarCRM_Recorder='" + SqlText(Melvovex_StarCRM_Recorder) + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "',Locked='" + SqlText(Locked) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + "";
            Msg.Text = strSql;
            adoh.ExecuteUpdate(strSql);
            adoh.Dispose();
            // Set only after ExecuteUpdate returns; an exception leaves Msg without a success
            // message.
            Msg.Text = "已成功修改记录";
        }

        /// <summary>
        /// Runs the field checks through Validator.ValidateList, which returns a table with a row
        /// for each failure. Any rows are bound to DGValidate and the method returns false;
        /// otherwise the grid is hidden and it returns true.
        /// </summary>
        private bool ValidateCustom()
        {
            System.Collections.ArrayList VInfo = new System.Collections.ArrayList();
            // Each entry pairs a caption shown in the error grid with the field text and the kind
            // of check; fields not listed are saved without checks.
            VInfo.Add(new ValidateInfo("客户名称", Melvovex_StarCRM_Name.Text, CheckType.IsNotEmpty));
            VInfo.Add(new ValidateInfo("注册时间", Melvovex_StarCRM_RegTime.Text, CheckType.IsDate));
            VInfo.Add(new ValidateInfo("年营业额", Melvovex_StarCRM_Turnover.Text, CheckType.IsDecimal));
            VInfo.Add(new ValidateInfo("员工数", Melvovex_StarCRM_Peoples.Text, CheckType.IsInt));
            VInfo.Add(new ValidateInfo("电子邮件", Melvovex_StarCRM_Email.Text, CheckType.IsEMail));
            VInfo.Add(new ValidateInfo("第一次会谈时间", Melvovex_StarCRM_FirstTime.Text, CheckType.IsDate));
            VInfo.Add(new ValidateInfo("最近联络时间", Melvovex_StarCRM_LatelyTime.Text, CheckType.IsDate));

            DataTable dt = Validator.ValidateList(VInfo);
            // One failing field is enough to block the save or copy.
            if (dt.Rows.Count > 0)
            {
                DGValidate.DataSource = dt.DefaultView;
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
        /// <summary>
        /// Copies the shown record as a new row. It validates first, then requires the current key
        /// to match a stored row and a non-restricted role, and finally rejects a name that already
        /// exists.
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            if (!this.ValidateCustom()) return;
            // StoredRecord by the form's key means copying works only for a record loaded in edit
            // mode; in add mode the key is empty and the button is disabled anyway.
            if (GlobalWebData.StoredRecord("Melvovex_StarCRM_Client", Melvovex_StarCRM_Id.Text) == null || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
            {
                Msg.Text = "无权复制该记录";
                return;
            }
            // The form still holds the source record's name, so a copy is refused until the name
            // is changed. The message asks the user to do that.
            if(this.NotOnly(Melvovex_StarCRM_Name.Text))
            {
                Msg.Text="请确保客户名的唯一性！建议您修改客户名称后再复制";
                return;
            }	
            // The copy reuses the insert path, so the new row takes every form value, including
            // the lock and delete flags. The database assigns its own id.
            AddData( Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_ClinetType.Text,Melvovex_StarCRM_Character.Text,Melvovex_StarCRM_Vocation.Text,Melvovex_StarCRM_Relation.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_FirstTime.Text,Melvovex_StarCRM_LatelyTime.Text,Melvovex_StarCRM_Country.Text,Melvovex_StarCRM_Provine.Text,Melvovex_StarCRM_Region.Text,Melvovex_StarCRM_City.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Email.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_Mproduct.Text,Melvovex_StarCRM_Muser.Text,Melvovex_StarCRM_Pdetp.Text,Melvovex_StarCRM_Mdept.Text,Melvovex_StarCRM_Corporation.Text,Melvovex_StarCRM_Manager.Text,Melvovex_StarCRM_Peoples.Text==""?0:Convert.ToInt32(Melvovex_StarCRM_Peoples.Text),Melvovex_StarCRM_Turnover.Text==""?0:Convert.ToDouble(Melvovex_StarCRM_Turnover.Text),Melvovex_StarCRM_RegTime.Text,Melvovex_StarCRM_Bank.Text,Melvovex_StarCRM_BankAccount.Text,Melvovex_StarCRM_Fstatus.Text,Melvovex_StarCRM_Farea.Text,Melvovex_StarCRM_Tax.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Recorder.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N",this.Locked.Checked?"Y":"N");
            // Replaces AddData's own success text. AddData's only early return is the role check,
            // which was already passed above.
            Msg.Text="已成功复制记录";
        }

        /// <summary>
        /// Opens the analysis page.
        /// </summary>
        private void Btsearch_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Analyse.aspx");
        }

        /// <summary>
        /// The first four image buttons each redirect to TimePast.aspx with one date field as
        /// StrTime, wrapped in single quotes in the query string. For example, a first-meeting time
        /// of 2020-1-5 is sent as StrTime='2020-1-5'.
        /// </summary>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_FirstTime.Text + "'");
        }

        private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_LatelyTime.Text + "'");
        }

        private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_RegTime.Text + "'");		
        }

        private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" +Melvovex_StarCRM_Time.Text + "'");		
        }

        /// <summary>
        /// Opens the contact edit page, looked up by the contact name typed in the form.
        /// </summary>
        private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../CRM/LinkmanEdit.aspx?StrName=" + Melvovex_StarCRM_Linkman.Text );
        }

        /// <summary>
        /// Opens the employee edit page, looked up by the name of the employee in charge typed in
        /// the form.
        /// </summary>
        private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../Employee/EmployeeEdit.aspx?StrName=" + Melvovex_StarCRM_Employee.Text );	
        }

        /// <summary>
        /// Opens the client group page.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ClientGroup.aspx");
        }

        /// <summary>
        /// Shows or hides Panel2, which keeps its state in view state like the other panels.
        /// </summary>
        private void Button4_Click(object sender, System.EventArgs e)
        {
            this.Panel2.Visible=!(this.Panel2.Visible);        
        }
    }
}
