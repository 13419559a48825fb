/*
 * A Web Forms page for adding, viewing, editing, copying and printing one action record in the
 * Melvovex_StarCRM_Action table. On first load, Page_Load uses the mode query value to pick add or
 * edit. In edit mode it calls ReadData to fill the form, then uses the loaded owner and department
 * to decide whether the viewer may save, may only view, or is redirected away. Submit and copy run
 * ValidateCustom first, then AddData or EditData, which build SQL text from the form values
 * escaped by SqlText and run it through ADOHelper. Printing hands a label/value table to the
 * shared print pages through session state. The session keys Css, Name, Department, RoleCode and
 * RightCode are read throughout, so they must be set before the page runs.
 */
namespace WebOCRM.Crm
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using FreeTextBoxControls;
    using WebOCRM.include;

    /// <summary>
    /// Code-behind for the action edit page; each protected control field is bound by the page
    /// framework to the markup control with the same ID, so renaming a field means renaming that
    /// control too.
    /// </summary>
    public class ActionEdit : Page
    {
        /// <summary>
        /// Shows or hides Panel1 through Button1_Click.
        /// </summary>
        protected Button Button1;
        /// <summary>
        /// Holds the record id that ReadData fills in; it stays empty in add mode. EditData, the
        /// print table and the copy lookup all read the id from here rather than from the query
        /// string.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Id;
        protected Label Label1;
        protected TextBox Melvovex_StarCRM_Name;
        protected Label Label2;
        protected TextBox Melvovex_StarCRM_Title;
        protected Label Label3;
        protected TextBox Melvovex_StarCRM_CoName;
        protected Label Label6;
        /// <summary>
        /// Filled with the server time on add and with the stored value in edit mode; ImageButton1
        /// sends it to the time check page.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Time;
        protected Label Label4;
        protected TextBox Melvovex_StarCRM_Type;
        protected Label Label7;
        protected TextBox Melvovex_StarCRM_Way;
        protected Label Label10;
        protected TextBox Melvovex_StarCRM_Rate;
        protected Label Label5;
        /// <summary>
        /// Validated as a date by ValidateCustom, as is the end time; Imagebutton2 and Imagebutton3
        /// pass these values on to the time check page.
        /// </summary>
        protected TextBox Melvovex_StarCRM_FromTime;
        protected Label Label8;
        protected TextBox Melvovex_StarCRM_ToTime;
        protected Label Label9;
        protected TextBox Melvovex_StarCRM_Prior;
        protected Label Label13;
        protected TextBox Melvovex_StarCRM_Client;
        protected Label Label12;
        protected TextBox Melvovex_StarCRM_Linkman;
        protected Label Label11;
        protected TextBox Melvovex_StarCRM_Project;
        protected Label Label14;
        /// <summary>
        /// On add this comes from the session department. In edit mode it comes from the record,
        /// and Page_Load compares it with the session department to decide admin access.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Department;
        /// <summary>
        /// Saved as "Y" or "N"; ReadData checks the box only for an exact "Y".
        /// </summary>
        protected CheckBox Melvovex_StarCRM_IsPublic;
        /// <summary>
        /// Only a stored "Y"/"N" flag; no row is removed on this page.
        /// </summary>
        protected CheckBox DeleteFlag;
        protected Panel Panel1;
        protected Button Button5;
        /// <summary>
        /// Rich text body of the action; Page_Load applies the session stylesheet to its design
        /// mode.
        /// </summary>
        protected FreeTextBox Melvovex_StarCRM_Info;
        /// <summary>
        /// Starts visible in edit mode; Button5 toggles it.
        /// </summary>
        protected Panel Panel3;
        protected Button BtSubmit;
        protected Button BtPrint;
        protected Button Button3;
        protected Button Button2;
        /// <summary>
        /// Shared status line for success messages, refusals and read errors caught in ReadData.
        /// </summary>
        protected Label Msg;
        protected Button Btcopy;
        /// <summary>
        /// Turns reminders before the start time on or off; its state decides whether the three
        /// offset lists can be used.
        /// </summary>
        protected CheckBox IsNotify;
        /// <summary>
        /// The offset lists' item values must be integers for Convert.ToInt32 on submit, and must
        /// include every stored value for FindByValue in ReadData.
        /// </summary>
        protected DropDownList BeforeMinute;
        protected DropDownList BeforeDay;
        protected DropDownList BeforeHour;
        protected ImageButton ImageButton1;
        protected ImageButton Imagebutton2;
        protected ImageButton Imagebutton3;
        protected ImageButton ImageClient;
        protected ImageButton ImageLinkman;
        protected ImageButton ImageProject;
        /// <summary>
        /// Index 0 picks the HTML print page; any other index picks the Word export.
        /// </summary>
        protected DropDownList PrintList;
        /// <summary>
        /// Shows the failures that ValidateCustom found; hidden again after a validation that
        /// passes.
        /// </summary>
        protected DataGrid DGValidate;

        /// <summary>
        /// On first load, fills the form for add or edit mode and enforces who may open an existing
        /// action; later postbacks keep control state.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Session values are read with ToString, so a missing Css key, or any of the other
                // session keys used below, throws a NullReferenceException.
                this.Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
                // Only the exact value "add" selects add mode; any other value, or a missing one,
                // takes the edit path.
                if (base.Request.QueryString["mode"] == "add")
                {
                    this.BtSubmit.Text = "添加记录";
                    // Printing and copying need a saved record, so both stay off until an id
                    // exists.
                    this.BtPrint.Enabled = false;
                    this.Btcopy.Enabled = false;
                    // Stamps the entry time with the server's current time in the server culture's
                    // format.
                    this.Melvovex_StarCRM_Time.Text = DateTime.Now.ToString();
                    // The owner is always the session user on add and cannot be typed over.
                    this.Melvovex_StarCRM_Name.ReadOnly = true;
                    this.Melvovex_StarCRM_Name.Text = Session["Name"].ToString();
                    // New actions are filed under the current user's department.
                    this.Melvovex_StarCRM_Department.Text = Session["Department"].ToString();
                    // Users whose role code GlobalWebData.IsIn matches against the read-only role
                    // get a disabled submit button; AddData repeats this check on the server side.
                    this.BtSubmit.Enabled = !GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户");
                }
                else
                {
                    // Edit mode also makes the name read-only, so the stored owner cannot be
                    // changed from this form.
                    this.BtSubmit.Text = "修改记录";
                    this.Melvovex_StarCRM_Name.ReadOnly = true;
                    // Panel3 starts visible in edit mode.
                    this.Panel3.Visible = true;
                    // A missing id also passes this test; ReadData returns without reading when
                    // the id is not an integer.
                    if (base.Request.QueryString["id"] != "")
                    {
                        this.ReadData();
                    }
                    // The owner test compares the session user with the name just loaded; when no
                    // record was read the name is empty and the viewer is treated as a non-owner.
                    if (Session["Name"].ToString() != this.Melvovex_StarCRM_Name.Text)
                    {
                        // Non-owners may view and print but not save or copy.
                        this.BtSubmit.Enabled = false;
                        this.Btcopy.Enabled = false;
                        // A non-owner gets the page only as an administrator of the action's
                        // department or as a system administrator; anyone else is sent away.
                        // Department comes from the loaded record, so ReadData must run first.
                        if ((!GlobalWebData.IsIn(Session["RoleCode"].ToString(), "管理员") || !(this.Melvovex_StarCRM_Department.Text == Session["Department"].ToString())) && !GlobalWebData.IsIn(Session["RightCode"].ToString(), "系统管理员"))
                        {
                            // Response.Redirect with one argument ends the response, so none of
                            // the later setup runs for a viewer who is sent away.
                            this.Response.Redirect("../include/nothing.aspx");
                        }
                    }
                    else
                    {
                        // The owner gets both actions back even when the markup starts them
                        // disabled.
                        this.BtSubmit.Enabled = true;
                        this.Btcopy.Enabled = true;
                    }
                }
                // In edit mode ReadData has already set this; in add mode it follows the
                // checkbox's initial markup state.
                if (this.IsNotify.Checked)
                {
                    this.IsNotify.Text = "开始时间前提醒";
                    this.BeforeDay.Enabled = true;
                    this.BeforeHour.Enabled = true;
                    this.BeforeMinute.Enabled = true;
                }
                else
                {
                    this.IsNotify.Text = "不定时提醒";
                    this.BeforeDay.Enabled = false;
                    this.BeforeHour.Enabled = false;
                    this.BeforeMinute.Enabled = false;
                }
                // Each shortcut button shows only when its field has a value. This runs on first
                // load only, so typing a value later does not reveal the button until the page is
                // reloaded.
                this.ImageButton1.Visible = this.Melvovex_StarCRM_Time.Text != "";
                this.Imagebutton2.Visible = this.Melvovex_StarCRM_FromTime.Text != "";
                this.Imagebutton3.Visible = this.Melvovex_StarCRM_ToTime.Text != "";
                this.ImageClient.Visible = this.Melvovex_StarCRM_Client.Text != "";
                this.ImageLinkman.Visible = this.Melvovex_StarCRM_Linkman.Text != "";
                this.ImageProject.Visible = this.Melvovex_StarCRM_Project.Text != "";
            }
        }

        /// <summary>
        /// Handlers, including Load, are attached before the base init so they are in place when
        /// the page raises its events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Called once per request from OnInit, before the base init. Every click, check change and
        /// Load handler for the page is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImageButton1.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            this.ImageClient.Click += new ImageClickEventHandler(this.ImageClient_Click);
            this.ImageLinkman.Click += new ImageClickEventHandler(this.ImageLinkman_Click);
            this.ImageProject.Click += new ImageClickEventHandler(this.ImageProject_Click);
            this.IsNotify.CheckedChanged += new EventHandler(this.IsNotify_CheckedChanged_1);
            this.BtSubmit.Click += new EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new EventHandler(this.Btcopy_Click);
            this.Button3.Click += new EventHandler(this.Button3_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.BtPrint.Click += new EventHandler(this.BtPrint_Click);
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button5.Click += new EventHandler(this.Button5_Click);
            this.Imagebutton2.Click += new ImageClickEventHandler(this.Imagebutton2_Click);
            this.Imagebutton3.Click += new ImageClickEventHandler(this.Imagebutton3_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// The visibility flip is kept in view state, so each click alternates between shown and
        /// hidden across postbacks.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            this.Panel1.Visible = !this.Panel1.Visible;
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            // Works the same way as Button1_Click, but for Panel3.
            this.Panel3.Visible = !this.Panel3.Visible;
        }

        /// <summary>
        /// The mode query value decides between insert and update, so a page opened for add keeps
        /// inserting on every submit.
        /// </summary>
        private void BtSubmit_Click(object sender, EventArgs e)
        {
            // When validation fails nothing is saved and the form keeps the user's input, with the
            // reasons shown in DGValidate.
            if (this.ValidateCustom())
            {
                if (base.Request.QueryString["mode"] == "add")
                {
                    // Checkboxes become "Y"/"N" and list selections become ints. A DropDownList
                    // with items always has a selected item, so Convert.ToInt32 fails only on a
                    // non-numeric item value.
                    this.AddData(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Title.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_CoName.Text, this.Melvovex_StarCRM_Type.Text, this.Melvovex_StarCRM_Way.Text, this.Melvovex_StarCRM_FromTime.Text, this.Melvovex_StarCRM_ToTime.Text, this.Melvovex_StarCRM_Rate.Text, this.Melvovex_StarCRM_Prior.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Linkman.Text, this.Melvovex_StarCRM_Project.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Info.Text, Convert.ToInt32(this.BeforeDay.SelectedItem.Value), Convert.ToInt32(this.BeforeHour.SelectedItem.Value), Convert.ToInt32(this.BeforeMinute.SelectedItem.Value), this.IsNotify.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N");
                }
                else
                {
                    // The id comes from the hidden field filled by ReadData; an empty field makes
                    // Convert.ToInt32 throw.
                    this.EditData(Convert.ToInt32(this.Melvovex_StarCRM_Id.Text), this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Title.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_CoName.Text, this.Melvovex_StarCRM_Type.Text, this.Melvovex_StarCRM_Way.Text, this.Melvovex_StarCRM_FromTime.Text, this.Melvovex_StarCRM_ToTime.Text, this.Melvovex_StarCRM_Rate.Text, this.Melvovex_StarCRM_Prior.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Linkman.Text, this.Melvovex_StarCRM_Project.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Info.Text, Convert.ToInt32(this.BeforeDay.SelectedItem.Value), Convert.ToInt32(this.BeforeHour.SelectedItem.Value), Convert.ToInt32(this.BeforeMinute.SelectedItem.Value), this.IsNotify.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N");
                }
            }
        }
        //输出打印文件
        private void BtPrint_Click(object sender, EventArgs e)
        {
            // Builds a two-column label/value table for the print pages; empty fields are left
            // out, so a new unsaved action prints without a number row.
            DataTable table = new DataTable();
            // Column 0 holds the label and column 1 the value, one row per non-empty field, in the
            // order added below.
            table.Columns.Add(new DataColumn("描述", typeof(string)));
            table.Columns.Add(new DataColumn("对应值", typeof(string)));
            DataRow row;
            // The number row is written only when ReadData has filled in an id.
            if (this.Melvovex_StarCRM_Id.Text != "")
            {
                row = table.NewRow();
                row[0] = "编号";
                row[1] = this.Melvovex_StarCRM_Id.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Name.Text != "")
            {
                row = table.NewRow();
                row[0] = "员工姓名";
                row[1] = this.Melvovex_StarCRM_Name.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Time.Text != "")
            {
                row = table.NewRow();
                row[0] = "填写日期";
                row[1] = this.Melvovex_StarCRM_Time.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_CoName.Text != "")
            {
                row = table.NewRow();
                row[0] = "配合人员";
                row[1] = this.Melvovex_StarCRM_CoName.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Title.Text != "")
            {
                row = table.NewRow();
                row[0] = "行动标题";
                row[1] = this.Melvovex_StarCRM_Title.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Way.Text != "")
            {
                row = table.NewRow();
                row[0] = "解决方法";
                row[1] = this.Melvovex_StarCRM_Way.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Type.Text != "")
            {
                row = table.NewRow();
                row[0] = "行动类型";
                row[1] = this.Melvovex_StarCRM_Type.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_FromTime.Text != "")
            {
                row = table.NewRow();
                row[0] = "开始时间";
                row[1] = this.Melvovex_StarCRM_FromTime.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_ToTime.Text != "")
            {
                row = table.NewRow();
                row[0] = "结束时间";
                row[1] = this.Melvovex_StarCRM_ToTime.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Rate.Text != "")
            {
                row = table.NewRow();
                row[0] = "完成率";
                row[1] = this.Melvovex_StarCRM_Rate.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Prior.Text != "")
            {
                row = table.NewRow();
                row[0] = "重要性";
                row[1] = this.Melvovex_StarCRM_Prior.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Client.Text != "")
            {
                row = table.NewRow();
                row[0] = "涉及客户";
                row[1] = this.Melvovex_StarCRM_Client.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Linkman.Text != "")
            {
                row = table.NewRow();
                row[0] = "涉及联系人";
                row[1] = this.Melvovex_StarCRM_Linkman.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Project.Text != "")
            {
                row = table.NewRow();
                row[0] = "相关项目";
                row[1] = this.Melvovex_StarCRM_Project.Text;
                table.Rows.Add(row);
            }
            if (this.Melvovex_StarCRM_Department.Text != "")
            {
                row = table.NewRow();
                row[0] = "所在部门";
                row[1] = this.Melvovex_StarCRM_Department.Text;
                table.Rows.Add(row);
            }
            // The rich text body is passed on unchanged, markup included.
            if (this.Melvovex_StarCRM_Info.Text != "")
            {
                row = table.NewRow();
                row[0] = "内容";
                row[1] = this.Melvovex_StarCRM_Info.Text;
                table.Rows.Add(row);
            }
            // The print pages read the table and heading from these session keys, so the names
            // must match there.
            Session["PrintInfo"] = table;
            // Sets the heading for the print page.
            Session["title"] = "行动计划";
            // The first print choice opens the HTML print page, any other the Word export.
            if (this.PrintList.SelectedIndex == 0)
            {
                // The redirect ends the response, so the session entries set above are what the
                // print page receives.
                this.Response.Redirect("../include/PrintInfo.aspx");
            }
            else
            {
                this.Response.Redirect("../include/PrintInfoWord.aspx");
            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // Returns to the calendar view without saving; unsaved edits are lost.
            this.Response.Redirect("ActionCal.aspx");
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the action list without saving.
            this.Response.Redirect("Action.aspx");
        }
        /// <summary>
        /// Loads the action named by the id query value into the form.
        /// </summary>
        private void ReadData()
        {
            // Missing query values come back as null; int.TryParse treats null as a failure.
            string idText = base.Request.QueryString["id"];
            int id;
            // For example "12" gives 12 and reading goes on; "", "12abc" or a missing id returns
            // at once and leaves the form empty.
            if (!int.TryParse(idText, out id))
            {
                return;
            }
            // The id is parsed to an int first, so only digits reach the SQL text.
            string selectCmdText = "select * from  [Melvovex_StarCRM_Action] where  Melvovex_StarCRM_Id=" + id;
            // Any failure while connecting, reading or selecting offsets is handled by the catch
            // below.
            try
            {
                ADOHelper helper = new ADOHelper();
                OleDbDataReader reader = helper.ExecuteRead(selectCmdText);
                // The id is expected to match one row; with several, the last one read fills the
                // form.
                while (reader.Read())
                {
                    // A database null turns into an empty string through DBNull.ToString, so empty
                    // columns show as blank fields.
                    this.Melvovex_StarCRM_Id.Text = reader["Melvovex_StarCRM_Id"].ToString();
                    this.Melvovex_StarCRM_Name.Text = reader["Melvovex_StarCRM_Name"].ToString();
                    this.Melvovex_StarCRM_Title.Text = reader["Melvovex_StarCRM_Title"].ToString();
                    this.Melvovex_StarCRM_Time.Text = reader["Melvovex_StarCRM_Time"].ToString();
                    this.Melvovex_StarCRM_CoName.Text = reader["Melvovex_StarCRM_CoName"].ToString();
                    this.Melvovex_StarCRM_Type.Text = reader["Melvovex_StarCRM_Type"].ToString();
                    this.Melvovex_StarCRM_Way.Text = reader["Melvovex_StarCRM_Way"].ToString();
                    this.Melvovex_StarCRM_Rate.Text = reader["Melvovex_StarCRM_Rate"].ToString();
                    this.Melvovex_StarCRM_FromTime.Text = reader["Melvovex_StarCRM_FromTime"].ToString();
                    this.Melvovex_StarCRM_Prior.Text = reader["Melvovex_StarCRM_Prior"].ToString();
                    this.Melvovex_StarCRM_ToTime.Text = reader["Melvovex_StarCRM_ToTime"].ToString();
                    this.Melvovex_StarCRM_Client.Text = reader["Melvovex_StarCRM_Client"].ToString();
                    this.Melvovex_StarCRM_Linkman.Text = reader["Melvovex_StarCRM_Linkman"].ToString();
                    this.Melvovex_StarCRM_Project.Text = reader["Melvovex_StarCRM_Project"].ToString();
                    this.Melvovex_StarCRM_Department.Text = reader["Melvovex_StarCRM_Department"].ToString();
                    this.Melvovex_StarCRM_Info.Text = reader["Melvovex_StarCRM_Info"].ToString();
                    // FindByValue returns null for a stored value not among the list items; the
                    // exception is caught below and shown in Msg, and the checkboxes after this
                    // point stay unset.
                    this.BeforeDay.Items.FindByValue(reader["BeforeDay"].ToString()).Selected = true;
                    this.BeforeHour.Items.FindByValue(reader["BeforeHour"].ToString()).Selected = true;
                    this.BeforeMinute.Items.FindByValue(reader["BeforeMinute"].ToString()).Selected = true;
                    // Only the exact text "Y" sets a flag; "N", null, lowercase or any other text
                    // clears it.
                    if ("Y" == reader["DeleteFlag"].ToString())
                    {
                        this.DeleteFlag.Checked = true;
                    }
                    else
                    {
                        this.DeleteFlag.Checked = false;
                    }
                    if ("Y" == reader["Melvovex_StarCRM_IsPublic"].ToString())
                    {
                        this.Melvovex_StarCRM_IsPublic.Checked = true;
                    }
                    else
                    {
                        this.Melvovex_StarCRM_IsPublic.Checked = false;
                    }
                    if ("Y" == reader["IsNotify"].ToString())
                    {
                        this.IsNotify.Checked = true;
                    }
                    else
                    {
                        this.IsNotify.Checked = false;
                    }
                    // Reminder offsets can be chosen only while reminding before the start time is
                    // on.
                    if (this.IsNotify.Checked)
                    {
                        this.IsNotify.Text = "开始时间前提醒";
                        this.BeforeDay.Enabled = true;
                        this.BeforeHour.Enabled = true;
                        this.BeforeMinute.Enabled = true;
                    }
                    else
                    {
                        this.IsNotify.Text = "不定时提醒";
                        this.BeforeDay.Enabled = false;
                        this.BeforeHour.Enabled = false;
                        this.BeforeMinute.Enabled = false;
                    }
                }
                // The reader is closed before the helper is disposed, and both happen only after
                // the loop ends normally.
                reader.Close();
                helper.Dispose();
            }
            catch (Exception exception)
            {
                // Read errors are shown on the page instead of stopping it.
                this.Msg.Text = exception.Message;
            }
        }

        /// <summary>
        /// Inserts a new action; text values go through SqlText, the reminder offsets are numbers
        /// written as they are. The offsets are stored even when IsNotify is "N".
        /// </summary>
        private void AddData(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Title, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_CoName, string Melvovex_StarCRM_Type, string Melvovex_StarCRM_Way, string Melvovex_StarCRM_FromTime, string Melvovex_StarCRM_ToTime, string Melvovex_StarCRM_Rate, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, string Melvovex_StarCRM_Project, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, int BeforeDay, int BeforeHour, int BeforeMinute, string IsNotify, string Melvovex_StarCRM_IsPublic, string DeleteFlag)
        {
            // This server-side check also covers callers such as Btcopy_Click that skip the
            // disabled button.
            if (GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户"))
            {
                this.Msg.Text = "只读用户不能添加记录";
                return;
            }
            ADOHelper helper = new ADOHelper();
            // Worked example: the title O'Brien is written as 'O''Brien', and offsets 1, 0 and 30
            // are written bare as 1,0,30. Column order and value order must match one for one.
            string cmdText = "insert into Melvovex_StarCRM_Action(Melvovex_StarCRM_Name,Melvovex_StarCRM_Title,Melvovex_StarCRM_Time,Melvovex_StarCRM_CoName,Melvovex_StarCRM_Type,Melvovex_StarCRM_Way,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_ToTime,Melvovex_StarCRM_Rate,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Client,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Project,Melvovex_StarCRM_Department,Melvovex_StarCRM_Info,BeforeDay,BeforeHour,BeforeMinute,IsNotify,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('" + SqlText(Melvovex_StarCRM_Name) + "','" + SqlText(Melvovex_StarCRM_Title) + "','" + SqlText(Melvovex_StarCRM_Time) + "','" + SqlText(Melvovex_StarCRM_CoName) + "','" + SqlText(Melvovex_StarCRM_Type) + "','" + SqlText(Melvovex_StarCRM_Way) + "','" + SqlText(Melvovex_StarCRM_FromTime) + "','" + SqlText(Melvovex_StarCRM_ToTime) + "','" + SqlText(Melvovex_StarCRM_Rate) + "','" + SqlText(Melvovex_StarCRM_Prior) + "','" + SqlText(Melvovex_StarCRM_Client) + "','" + SqlText(Melvovex_StarCRM_Linkman) + "','" + SqlText(Melvovex_StarCRM_Project) + "','" + SqlText(Melvovex_StarCRM_Department) + "','" + SqlText(Melvovex_StarCRM_Info) + "'," + BeforeDay + "," + BeforeHour + "," + BeforeMinute + ",'" + SqlText(IsNotify) + "','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "')";
            // There is no catch here, so an exception from ExecuteUpdate leaves the click handler
            // and the success message below is never set.
            helper.ExecuteUpdate(cmdText);
            helper.Dispose();
            // Shown whenever ExecuteUpdate returns, without checking how many rows were inserted.
            this.Msg.Text = "已成功添加记录";
        }
        //修改记录
        private void EditData(int Melvovex_StarCRM_Id, string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Title, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_CoName, string Melvovex_StarCRM_Type, string Melvovex_StarCRM_Way, string Melvovex_StarCRM_FromTime, string Melvovex_StarCRM_ToTime, string Melvovex_StarCRM_Rate, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, string Melvovex_StarCRM_Project, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, int BeforeDay, int BeforeHour, int BeforeMinute, string IsNotify, string Melvovex_StarCRM_IsPublic, string DeleteFlag)
        {
            // Sets every editable column from the form, including the owner name, which the
            // read-only name box keeps unchanged.
            ADOHelper helper = new ADOHelper();
            // The where clause also requires the stored owner to equal the session user, so an
            // update by anyone else matches no row and still reports success.
            string cmdText = "update Melvovex_StarCRM_Action set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name) + "',Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time) + "',Melvovex_StarCRM_CoName='" + SqlText(Melvovex_StarCRM_CoName) + "',Melvovex_StarCRM_Title='" + SqlText(Melvovex_StarCRM_Title) + "',Melvovex_StarCRM_Way='" + SqlText(Melvovex_StarCRM_Way) + "',Melvovex_StarCRM_Type='" + SqlText(Melvovex_StarCRM_Type) + "',Melvovex_StarCRM_FromTime='" + SqlText(Melvovex_StarCRM_FromTime) + "',Melvovex_StarCRM_Rate='" + SqlText(Melvovex_StarCRM_Rate) + "',Melvovex_StarCRM_Prior='" + SqlText(Melvovex_StarCRM_Prior) + "',Melvovex_StarCRM_ToTime='" + SqlText(Melvovex_StarCRM_ToTime) + "',Melvovex_StarCRM_Client='" + SqlText(Melvovex_StarCRM_Client) + "',Melvovex_StarCRM_Linkman='" + SqlText(Melvovex_StarCRM_Linkman) + "',Melvovex_StarCRM_Project='" + SqlText(Melvovex_StarCRM_Project) + "',Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "',Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "',BeforeDay=" + BeforeDay + ",BeforeHour=" + BeforeHour + ",BeforeMinute=" + BeforeMinute + ",IsNotify='" + SqlText(IsNotify) + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + " and Melvovex_StarCRM_Name='" + SqlText(Session["Name"].ToString()) + "'";
            // As in AddData, an exception from ExecuteUpdate leaves the method before the message
            // is set.
            helper.ExecuteUpdate(cmdText);
            helper.Dispose();
            // Shown even when the where clause matched no row.
            this.Msg.Text = "已成功修改记录";
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal, e.g. it's becomes
        /// it''s. Null stays null and adds nothing when concatenated.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        //数据合法性校验
        private bool ValidateCustom()
        {
            // Each ValidateInfo pairs a display label, the value to check and the check to run.
            // Validator.ValidateList returns a table with one row per failure, so an empty table
            // means everything passed.
            ArrayList validateList = new ArrayList();
            // Both the owner name and the title must be non-empty.
            validateList.Add(new ValidateInfo("员工姓名", this.Melvovex_StarCRM_Name.Text, CheckType.IsNotEmpty));
            // The start and end times must pass the date check.
            validateList.Add(new ValidateInfo("开始时间", this.Melvovex_StarCRM_FromTime.Text, CheckType.IsDate));
            validateList.Add(new ValidateInfo("结束时间", this.Melvovex_StarCRM_ToTime.Text, CheckType.IsDate));
            validateList.Add(new ValidateInfo("行动标题", this.Melvovex_StarCRM_Title.Text, CheckType.IsNotEmpty));
            DataTable table = Validator.ValidateList(validateList);
            // A single failure row is enough to block saving.
            if (table.Rows.Count > 0)
            {
                // The grid is bound to the failure table's default view, so the failures show up
                // in it.
                this.DGValidate.DataSource = table.DefaultView;
                this.DGValidate.DataBind();
                this.DGValidate.Visible = true;
                return false;
            }
            // Hides messages left from an earlier failed attempt.
            this.DGValidate.Visible = false;
            return true;
        }
        //判断时间是否过期，有提醒
        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // The time is passed wrapped in single quotes, so TimePast receives the quotes as part
            // of StrTime.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_Time.Text + "'");
        }

        private void Imagebutton2_Click(object sender, ImageClickEventArgs e)
        {
            // Same as ImageButton1_Click, but for the start time.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_FromTime.Text + "'");
        }

        private void Imagebutton3_Click(object sender, ImageClickEventArgs e)
        {
            // Same as ImageButton1_Click, but for the end time.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_ToTime.Text + "'");
        }
        //打开客户编辑页面
        private void ImageClient_Click(object sender, ImageClickEventArgs e)
        {
            // The client is looked up by name, not id.
            this.Response.Redirect("../CRM/ClientEdit.aspx?StrName=" + this.Melvovex_StarCRM_Client.Text);
        }
        //打开联系人编辑页面
        private void ImageLinkman_Click(object sender, ImageClickEventArgs e)
        {
            // Opens the contact page by contact name, in the same way the client page is opened by
            // client name.
            this.Response.Redirect("../CRM/LinkmanEdit.aspx?StrName=" + this.Melvovex_StarCRM_Linkman.Text);
        }
        //打开项目编辑页面
        private void ImageProject_Click(object sender, ImageClickEventArgs e)
        {
            // Opens the project page by project name, in the same way the client page is opened by
            // client name.
            this.Response.Redirect("../CRM/ProjectEdit.aspx?StrName=" + this.Melvovex_StarCRM_Project.Text);
        }

        /// <summary>
        /// Runs on postback when the reminder box is toggled; it keeps the same label and enable
        /// rule as the first load.
        /// </summary>
        private void IsNotify_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.IsNotify.Checked)
            {
                this.IsNotify.Text = "开始时间前提醒";
                this.BeforeDay.Enabled = true;
                this.BeforeHour.Enabled = true;
                this.BeforeMinute.Enabled = true;
            }
            else
            {
                this.IsNotify.Text = "不定时提醒";
                this.BeforeDay.Enabled = false;
                this.BeforeHour.Enabled = false;
                this.BeforeMinute.Enabled = false;
            }
        }
        //复制记录
        private void Btcopy_Click(object sender, EventArgs e)
        {
            // A copy must pass the same field checks as a normal submit.
            if (this.ValidateCustom())
            {
                // Ownership is checked against the row that GlobalWebData.StoredRecord returns for
                // the page's id, not against the name shown on the form.
                DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_Action", this.Melvovex_StarCRM_Id.Text);
                // The copy is refused when no stored row is found, when the stored owner is not
                // the session user, or when the role is read-only.
                if (stored == null || stored["Melvovex_StarCRM_Name"].ToString() != Session["Name"].ToString() || GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户"))
                {
                    this.Msg.Text = "无权复制该记录";
                    return;
                }
                // The new row gets its own id; the id field on the page still shows the source
                // record.
                this.AddData(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Title.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_CoName.Text, this.Melvovex_StarCRM_Type.Text, this.Melvovex_StarCRM_Way.Text, this.Melvovex_StarCRM_FromTime.Text, this.Melvovex_StarCRM_ToTime.Text, this.Melvovex_StarCRM_Rate.Text, this.Melvovex_StarCRM_Prior.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Linkman.Text, this.Melvovex_StarCRM_Project.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Info.Text, Convert.ToInt32(this.BeforeDay.SelectedItem.Value), Convert.ToInt32(this.BeforeHour.SelectedItem.Value), Convert.ToInt32(this.BeforeMinute.SelectedItem.Value), this.IsNotify.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N");
                // This replaces AddData's own success text. AddData's read-only refusal cannot
                // reach this point, because the check above already stops that role.
                this.Msg.Text = "已成功复制记录";
            }
        }
    }
}
