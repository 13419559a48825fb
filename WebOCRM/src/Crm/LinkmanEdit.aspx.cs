/*
 * Shows, creates, edits, copies and prints one contact row in the Melvovex_StarCRM_Linkman table.
 * On the first request Page_Load fills the form. In add mode it seeds department, time and
 * recorder from session; otherwise ReadData loads the row chosen by the id or StrName query value.
 * Submit and copy first pass ValidateCustom, then insert through AddData after the NotOnly name
 * check, or update through EditData; both build SQL text with SqlText quoting and run it through
 * ADOHelper. Role codes in session decide which buttons show and which writes are refused, and
 * print hands a caption/value table to a shared print page through session.
 */
namespace WebOCRM.Crm
{
    using FreeTextBoxControls;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebOCRM.include;

    /// <summary>
    /// Code-behind page whose protected control fields are bound by the markup.
    /// InitializeComponent, run from OnInit, attaches every event handler defined below, including
    /// Page_Load.
    /// </summary>
    public class LinkmanEdit : Page
    {
        /// <summary>
        /// Copies the shown record as a new row. Page_Load disables it in add mode and hides it for
        /// the "只读用户" and "录入员" role codes.
        /// </summary>
        protected Button Btcopy;
        /// <summary>
        /// Builds the print table from the form and redirects to a print page. Page_Load disables
        /// it in add mode.
        /// </summary>
        protected Button BtPrint;
        /// <summary>
        /// Page_Load sets its caption to add or modify. It is disabled when the loaded record is
        /// locked and hidden for the two restricted role codes.
        /// </summary>
        protected Button BtSubmit;
        protected Button Btsearch;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected Button Button5;
        /// <summary>
        /// CheckBox1 and CheckBox2 choose what BtPrint_Click includes: CheckBox2 gates every
        /// ordinary field and CheckBox1 gates the rich-text Info note.
        /// </summary>
        protected CheckBox CheckBox1;
        protected CheckBox CheckBox2;
        protected CheckBox DeleteFlag;
        /// <summary>
        /// Bound to the table returned by Validator.ValidateList when ValidateCustom fails, and
        /// hidden again once validation passes.
        /// </summary>
        protected DataGrid DGValidate;
        protected ImageButton ImageButton1;
        protected ImageButton Imagebutton2;
        protected ImageButton Imagebutton3;
        protected ImageButton Imagebutton4;
        protected ImageButton ImageClient;
        protected Label Label1;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
        protected Label Label13;
        protected Label Label14;
        protected Label Label15;
        protected Label Label16;
        protected Label Label17;
        protected Label Label18;
        protected Label Label19;
        protected Label Label2;
        protected Label Label20;
        protected Label Label21;
        protected Label Label22;
        protected Label Label23;
        protected Label Label24;
        protected Label Label25;
        protected Label Label26;
        protected Label Label27;
        protected Label Label28;
        protected Label Label29;
        protected Label Label3;
        protected Label Label30;
        protected Label Label31;
        protected Label Label32;
        protected Label Label33;
        protected Label Label34;
        protected Label Label35;
        protected Label Label36;
        protected Label Label37;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        /// <summary>
        /// Locked and DeleteFlag are stored as "Y" or "N" text. Page_Load makes them editable only
        /// for the "管理员" role, and EditData refuses any row whose stored Locked value is "Y".
        /// </summary>
        protected CheckBox Locked;
        /// <summary>
        /// BtPrint_Click reads this list only by index, so the order of its items decides which
        /// print page opens.
        /// </summary>
        protected DropDownList PrintList;
        /// <summary>
        /// Single status line for every data path: permission refusals, success notes and caught
        /// exception messages all end up here.
        /// </summary>
        protected Label Msg;
        /// <summary>
        /// Button1, Button4 and Button5 each toggle one of these panels. Panel3 is also made
        /// visible when an existing record is opened.
        /// </summary>
        protected Panel Panel1;
        protected Panel Panel2;
        protected Panel Panel3;
        /// <summary>
        /// Sex is saved as the selected item's Value, and ReadData restores the selection by
        /// matching that stored value with FindByValue.
        /// </summary>
        protected RadioButtonList Melvovex_StarCRM_Sex;
        protected TextBox Melvovex_StarCRM_ATM;
        protected TextBox Melvovex_StarCRM_Address;
        protected TextBox Melvovex_StarCRM_Bank;
        protected TextBox Melvovex_StarCRM_Birthday;
        protected TextBox Melvovex_StarCRM_City;
        protected TextBox Melvovex_StarCRM_Class;
        protected TextBox Melvovex_StarCRM_Client;
        protected TextBox Melvovex_StarCRM_ContactName;
        protected TextBox Melvovex_StarCRM_ContactPhone;
        protected TextBox Melvovex_StarCRM_Country;
        protected TextBox Melvovex_StarCRM_Department;
        protected TextBox Melvovex_StarCRM_Dept;
        protected TextBox Melvovex_StarCRM_Email;
        protected TextBox Melvovex_StarCRM_Fax;
        protected TextBox Melvovex_StarCRM_FirstTime;
        /// <summary>
        /// Rich-text note. Page_Load takes its DesignModeCss from Session["Css"], and BtPrint_Click
        /// prints it only when CheckBox1 is ticked.
        /// </summary>
        protected FreeTextBox Melvovex_StarCRM_Info;
        protected CheckBox Melvovex_StarCRM_IsMailList;
        protected CheckBox Melvovex_StarCRM_IsPublic;
        /// <summary>
        /// ReadData loads IsWeb for display, but AddData and EditData take no IsWeb value, so this
        /// form does not write it.
        /// </summary>
        protected CheckBox Melvovex_StarCRM_IsWeb;
        protected TextBox Melvovex_StarCRM_Identity;
        protected TextBox Melvovex_StarCRM_ICQ;
        /// <summary>
        /// Holds the record key after ReadData. BtSubmit_Click converts this text to int for
        /// EditData, and Btcopy_Click passes it to StoredRecord, so both depend on it being filled.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Id;
        protected TextBox Melvovex_StarCRM_LatelyTime;
        protected TextBox Melvovex_StarCRM_Like;
        protected TextBox Melvovex_StarCRM_LT;
        protected TextBox Melvovex_StarCRM_Mate;
        protected TextBox Melvovex_StarCRM_Mobile;
        protected TextBox Melvovex_StarCRM_MSN;
        protected TextBox Melvovex_StarCRM_Name;
        protected TextBox Melvovex_StarCRM_Nation;
        protected TextBox Melvovex_StarCRM_NationPlace;
        protected TextBox Melvovex_StarCRM_OICQ;
        protected TextBox Melvovex_StarCRM_Phone;
        protected TextBox Melvovex_StarCRM_Postion;
        protected TextBox Melvovex_StarCRM_Postnum;
        /// <summary>
        /// Department, Time and Recorder are seeded from session and the clock in add mode and
        /// otherwise show the stored values.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Recorder;
        /// <summary>
        /// The only numeric field: it is checked with CheckType.IsInt, converted to int with empty
        /// text mapped to 0, and written into SQL without quotes.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Salary;
        protected TextBox Melvovex_StarCRM_Tech;
        protected TextBox Melvovex_StarCRM_Time;
        protected TextBox Melvovex_StarCRM_URL;
        protected TextBox Melvovex_StarCRM_Work;

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling every apostrophe, and
        /// turns null into an empty string. Example: O'Brien becomes O''Brien, which the statement
        /// reads back as O'Brien. Every text value in AddData, EditData, ReadData and NotOnly goes
        /// through it; int values are concatenated directly.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one contact row from 42 already-extracted values. The column list and values
        /// list in the statement are positional, so parameter order must match both; BtSubmit_Click
        /// and Btcopy_Click pass the arguments in the same order. Inside this method each parameter
        /// hides the control field of the same name, so Melvovex_StarCRM_Name here is the string,
        /// not the TextBox.
        /// </summary>
        private void AddData(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Sex, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Dept, string Melvovex_StarCRM_Class, string Melvovex_StarCRM_Work, string Melvovex_StarCRM_Postion, string Melvovex_StarCRM_Tech, string Melvovex_StarCRM_Phone, string Melvovex_StarCRM_Mobile, string Melvovex_StarCRM_Fax, string Melvovex_StarCRM_Email, string Melvovex_StarCRM_Birthday, string Melvovex_StarCRM_Country, string Melvovex_StarCRM_City, string Melvovex_StarCRM_Address, string Melvovex_StarCRM_Postnum, string Melvovex_StarCRM_URL, string Melvovex_StarCRM_Like, string Melvovex_StarCRM_FirstTime, string Melvovex_StarCRM_LatelyTime, int Melvovex_StarCRM_Salary, string Melvovex_StarCRM_NationPlace, string Melvovex_StarCRM_Nation, string Melvovex_StarCRM_Mate, string Melvovex_StarCRM_ContactName, string Melvovex_StarCRM_ContactPhone, string Melvovex_StarCRM_Identity, string Melvovex_StarCRM_Bank, string Melvovex_StarCRM_ATM, string Melvovex_StarCRM_ICQ, string Melvovex_StarCRM_OICQ, string Melvovex_StarCRM_MSN, string Melvovex_StarCRM_LT, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_Recorder, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsMailList, string Melvovex_StarCRM_IsPublic, string DeleteFlag, string Locked)
        {
            // Refuses the insert for the "只读用户" and "录入员" role codes. Session["RoleCode"] must be
            // set, since calling ToString on a missing entry throws NullReferenceException.
            // Page_Load hides the write buttons for these roles, and this test still applies if a
            // postback reaches here.
            if (GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "录入员"))
            {
                this.Msg.Text = "无权添加记录";
                return;
            }
            ADOHelper helper = new ADOHelper();
            // Dates, flags and all other text go in as quoted literals, so the database has to
            // convert date strings itself; only Salary is unquoted. Example: Name O'Brien and
            // Salary 12000 appear in the values list as 'O''Brien' and 12000.
            string s = "insert into Melvovex_StarCRM_Linkman (Melvovex_StarCRM_Name, Melvovex_StarCRM_Sex, Melvovex_StarCRM_Client, Melvovex_StarCRM_Dept, Melvovex_StarCRM_Class, Melvovex_StarCRM_Work, Melvovex_StarCRM_Postion, Melvovex_StarCRM_Tech, Melvovex_StarCRM_Phone, Melvovex_StarCRM_Mobile, Melvovex_StarCRM_Fax, Melvovex_StarCRM_Email, Melvovex_StarCRM_Birthday, Melvovex_StarCRM_Country, Melvovex_StarCRM_City, Melvovex_StarCRM_Address, Melvovex_StarCRM_Postnum, Melvovex_StarCRM_URL, Melvovex_StarCRM_Like, Melvovex_StarCRM_FirstTime, Melvovex_StarCRM_LatelyTime, Melvovex_StarCRM_Salary, Melvovex_StarCRM_NationPlace, Melvovex_StarCRM_Nation, Melvovex_StarCRM_Mate, Melvovex_StarCRM_ContactName, Melvovex_StarCRM_ContactPhone, Melvovex_StarCRM_Identity, Melvovex_StarCRM_Bank, Melvovex_StarCRM_ATM, Melvovex_StarCRM_ICQ, Melvovex_StarCRM_OICQ, Melvovex_StarCRM_MSN, Melvovex_StarCRM_LT, Melvovex_StarCRM_Department, Melvovex_StarCRM_Time, Melvovex_StarCRM_Recorder, Melvovex_StarCRM_Info, Melvovex_StarCRM_IsMailList, Melvovex_StarCRM_IsPublic, DeleteFlag, Locked) values ('" + SqlText(Melvovex_StarCRM_Name) + "','" + SqlText(Melvovex_StarCRM_Sex) + "','" + SqlText(Melvovex_StarCRM_Client) + "','" + SqlText(Melvovex_StarCRM_Dept) + "','" + SqlText(Melvovex_StarCRM_Class) + "','" + SqlText(Melvovex_StarCRM_Work) + "','" + SqlText(Melvovex_StarCRM_Postion) + "','" + SqlText(Melvovex_StarCRM_Tech) + "','" + SqlText(Melvovex_StarCRM_Phone) + "','" + SqlText(Melvovex_StarCRM_Mobile) + "','" + SqlText(Melvovex_StarCRM_Fax) + "','" + SqlText(Melvovex_StarCRM_Email) + "','" + SqlText(Melvovex_StarCRM_Birthday) + "','" + SqlText(Melvovex_StarCRM_Country) + "','" + SqlText(Melvovex_StarCRM_City) + "','" + SqlText(Melvovex_StarCRM_Address) + "','" + SqlText(Melvovex_StarCRM_Postnum) + "','" + SqlText(Melvovex_StarCRM_URL) + "','" + SqlText(Melvovex_StarCRM_Like) + "','" + SqlText(Melvovex_StarCRM_FirstTime) + "','" + SqlText(Melvovex_StarCRM_LatelyTime) + "'," + Melvovex_StarCRM_Salary + ",'" + SqlText(Melvovex_StarCRM_NationPlace) + "','" + SqlText(Melvovex_StarCRM_Nation) + "','" + SqlText(Melvovex_StarCRM_Mate) + "','" + SqlText(Melvovex_StarCRM_ContactName) + "','" + SqlText(Melvovex_StarCRM_ContactPhone) + "','" + SqlText(Melvovex_StarCRM_Identity) + "','" + SqlText(Melvovex_StarCRM_Bank) + "','" + SqlText(Melvovex_StarCRM_ATM) + "','" + SqlText(Melvovex_StarCRM_ICQ) + "','" + SqlText(Melvovex_StarCRM_OICQ) + "','" + SqlText(Melvovex_StarCRM_MSN) + "','" + SqlText(Melvovex_StarCRM_LT) + "','" + SqlText(Melvovex_StarCRM_Department) + "','" + SqlText(Melvovex_StarCRM_Time) + "','" + SqlText(Melvovex_StarCRM_Recorder) + "','" + SqlText(Melvovex_StarCRM_Info) + "','" + SqlText(Melvovex_StarCRM_IsMailList) + "','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "','" + SqlText(Locked) + "')";
            // If ExecuteUpdate throws, the exception leaves this method before the success message
            // below is set.
            helper.ExecuteUpdate(s);
            helper.Dispose();
            this.Msg.Text = "已成功添加记录";
        }

        /// <summary>
        /// Builds a two-column table of caption and value for the print pages. A row is added only
        /// for a non-empty field, so blank fields never appear, and row order follows the order of
        /// the checks below. The table and a title go into session for the target page to read, and
        /// then the browser is redirected.
        /// </summary>
        private void BtPrint_Click(object sender, EventArgs e)
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("描述", typeof(string));
            DataColumn column2 = new DataColumn("对应值", typeof(string));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            // When CheckBox2 is clear, none of these rows are added, so the table holds only the
            // Info row or no rows at all.
            if (this.CheckBox2.Checked)
            {
                if (this.Melvovex_StarCRM_Id.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "编号";
                    row[1] = this.Melvovex_StarCRM_Id.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Name.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "联系人姓名";
                    row[1] = this.Melvovex_StarCRM_Name.Text;
                    table.Rows.Add(row);
                }
                // The radio list may have no selection, so SelectedItem is tested for null before
                // its Text is read. The printed value is the item's display text, not the stored
                // Value.
                if ((this.Melvovex_StarCRM_Sex.SelectedItem != null) && (this.Melvovex_StarCRM_Sex.SelectedItem.Text != ""))
                {
                    DataRow row = table.NewRow();
                    row[0] = "性别";
                    row[1] = this.Melvovex_StarCRM_Sex.SelectedItem.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Client.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "公司";
                    row[1] = this.Melvovex_StarCRM_Client.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Dept.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "客户部门";
                    row[1] = this.Melvovex_StarCRM_Dept.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Class.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "联系人类型";
                    row[1] = this.Melvovex_StarCRM_Class.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Work.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "职业";
                    row[1] = this.Melvovex_StarCRM_Work.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Postion.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "职位";
                    row[1] = this.Melvovex_StarCRM_Postion.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Tech.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "职称";
                    row[1] = this.Melvovex_StarCRM_Tech.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Phone.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "电话";
                    row[1] = this.Melvovex_StarCRM_Phone.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Mobile.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "手机";
                    row[1] = this.Melvovex_StarCRM_Mobile.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Fax.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "传真号码";
                    row[1] = this.Melvovex_StarCRM_Fax.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Email.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "电子邮件";
                    row[1] = this.Melvovex_StarCRM_Email.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Birthday.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "生日";
                    row[1] = this.Melvovex_StarCRM_Birthday.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Country.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "国家";
                    row[1] = this.Melvovex_StarCRM_Country.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_City.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "城市";
                    row[1] = this.Melvovex_StarCRM_City.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Email.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "电子邮件";
                    row[1] = this.Melvovex_StarCRM_Email.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Address.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "地址";
                    row[1] = this.Melvovex_StarCRM_Address.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Postnum.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "邮编";
                    row[1] = this.Melvovex_StarCRM_Postnum.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_URL.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "主页";
                    row[1] = this.Melvovex_StarCRM_URL.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Like.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "兴趣爱好";
                    row[1] = this.Melvovex_StarCRM_Like.Text;
                    table.Rows.Add(row);
                }
                // The date and time fields print exactly as typed, with no reformatting.
                if (this.Melvovex_StarCRM_FirstTime.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "第一次会谈时间";
                    row[1] = this.Melvovex_StarCRM_FirstTime.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_LatelyTime.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "最近联络时间";
                    row[1] = this.Melvovex_StarCRM_LatelyTime.Text;
                    table.Rows.Add(row);
                }
                // Salary prints as the raw text in the box, not as the converted int that a save
                // would write.
                if (this.Melvovex_StarCRM_Salary.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "年薪";
                    row[1] = this.Melvovex_StarCRM_Salary.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_NationPlace.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "籍贯";
                    row[1] = this.Melvovex_StarCRM_NationPlace.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Nation.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "民族";
                    row[1] = this.Melvovex_StarCRM_Nation.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Mate.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "配偶姓名";
                    row[1] = this.Melvovex_StarCRM_Mate.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_ContactName.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "紧急联系人姓名";
                    row[1] = this.Melvovex_StarCRM_ContactName.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_ContactPhone.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "紧急联系电话";
                    row[1] = this.Melvovex_StarCRM_ContactPhone.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Identity.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "身份证号码";
                    row[1] = this.Melvovex_StarCRM_Identity.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Bank.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "开户银行";
                    row[1] = this.Melvovex_StarCRM_Bank.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_ATM.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "银行账户";
                    row[1] = this.Melvovex_StarCRM_ATM.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_ICQ.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "ICQ";
                    row[1] = this.Melvovex_StarCRM_ICQ.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_OICQ.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "OICQ";
                    row[1] = this.Melvovex_StarCRM_OICQ.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_MSN.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "MSN";
                    row[1] = this.Melvovex_StarCRM_MSN.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_LT.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "小灵通";
                    row[1] = this.Melvovex_StarCRM_LT.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Department.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "相关部门";
                    row[1] = this.Melvovex_StarCRM_Department.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Time.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "录入时间";
                    row[1] = this.Melvovex_StarCRM_Time.Text;
                    table.Rows.Add(row);
                }
                if (this.Melvovex_StarCRM_Recorder.Text != "")
                {
                    DataRow row = table.NewRow();
                    row[0] = "录入人员";
                    row[1] = this.Melvovex_StarCRM_Recorder.Text;
                    table.Rows.Add(row);
                }
            }
            // The note is added last and only when CheckBox1 is ticked, independent of CheckBox2.
            if (this.CheckBox1.Checked && (this.Melvovex_StarCRM_Info.Text != ""))
            {
                DataRow row = table.NewRow();
                row[0] = "备注";
                row[1] = this.Melvovex_StarCRM_Info.Text;
                table.Rows.Add(row);
            }
            // The session keys "PrintInfo" and "title" are the hand-off to the print pages. They
            // must be set before Redirect, because Redirect ends the current response.
            base.Session["PrintInfo"] = table;
            base.Session["title"] = "联系人资料";
            if (this.PrintList.SelectedIndex == 0)
            {
                base.Response.Redirect("../include/PrintInfo.aspx");
            }
            else
            {
                base.Response.Redirect("../include/PrintInfoWord.aspx");
            }
        }

        /// <summary>
        /// Saves the form: validation first, then in add mode a name-uniqueness check followed by
        /// AddData, otherwise EditData on the record in Melvovex_StarCRM_Id. The mode is read from
        /// the query string on every postback, so the page URL must keep mode=add for repeated
        /// adds.
        /// </summary>
        private void BtSubmit_Click(object sender, EventArgs e)
        {
            if (this.ValidateCustom())
            {
                if (base.Request.QueryString["mode"] == "add")
                {
                    // NotOnly returns true when any row already has this exact name, and then the
                    // insert is skipped with a hint to add a distinguishing suffix. Example: a
                    // second contact with exactly the same name as a stored one stops here, while
                    // the same name with 2 appended goes through.
                    if (this.NotOnly(this.Melvovex_StarCRM_Name.Text))
                    {
                        this.Msg.Text = "请确保联系人名的唯一性！建议使用张三2003、张三2这样的形式替代";
                    }
                    else
                    {
                        // A null Sex value maps to "", an empty Salary to 0, and each check box to
                        // "Y" or "N". Convert.ToInt32 relies on the Salary text having passed the
                        // IsInt check in ValidateCustom.
                        this.AddData(this.Melvovex_StarCRM_Name.Text, (this.Melvovex_StarCRM_Sex.SelectedValue == null) ? "" : this.Melvovex_StarCRM_Sex.SelectedValue, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Dept.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Tech.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_Birthday.Text, this.Melvovex_StarCRM_Country.Text, this.Melvovex_StarCRM_City.Text, this.Melvovex_StarCRM_Address.Text, this.Melvovex_StarCRM_Postnum.Text, this.Melvovex_StarCRM_URL.Text, this.Melvovex_StarCRM_Like.Text, this.Melvovex_StarCRM_FirstTime.Text, this.Melvovex_StarCRM_LatelyTime.Text, (this.Melvovex_StarCRM_Salary.Text == "") ? 0 : Convert.ToInt32(this.Melvovex_StarCRM_Salary.Text), this.Melvovex_StarCRM_NationPlace.Text, this.Melvovex_StarCRM_Nation.Text, this.Melvovex_StarCRM_Mate.Text, this.Melvovex_StarCRM_ContactName.Text, this.Melvovex_StarCRM_ContactPhone.Text, this.Melvovex_StarCRM_Identity.Text, this.Melvovex_StarCRM_Bank.Text, this.Melvovex_StarCRM_ATM.Text, this.Melvovex_StarCRM_ICQ.Text, this.Melvovex_StarCRM_OICQ.Text, this.Melvovex_StarCRM_MSN.Text, this.Melvovex_StarCRM_LT.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_Recorder.Text, this.Melvovex_StarCRM_Info.Text, this.Melvovex_StarCRM_IsMailList.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N", this.Locked.Checked ? "Y" : "N");
                    }
                }
                else
                {
                    // Edit mode does not call NotOnly, so a rename is not tested for uniqueness.
                    // Convert.ToInt32 throws FormatException on an empty Id box, which is what
                    // ReadData leaves when it finds no row.
                    this.EditData(Convert.ToInt32(this.Melvovex_StarCRM_Id.Text), this.Melvovex_StarCRM_Name.Text, (this.Melvovex_StarCRM_Sex.SelectedValue == null) ? "" : this.Melvovex_StarCRM_Sex.SelectedValue, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Dept.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Tech.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_Birthday.Text, this.Melvovex_StarCRM_Country.Text, this.Melvovex_StarCRM_City.Text, this.Melvovex_StarCRM_Address.Text, this.Melvovex_StarCRM_Postnum.Text, this.Melvovex_StarCRM_URL.Text, this.Melvovex_StarCRM_Like.Text, this.Melvovex_StarCRM_FirstTime.Text, this.Melvovex_StarCRM_LatelyTime.Text, (this.Melvovex_StarCRM_Salary.Text == "") ? 0 : Convert.ToInt32(this.Melvovex_StarCRM_Salary.Text), this.Melvovex_StarCRM_NationPlace.Text, this.Melvovex_StarCRM_Nation.Text, this.Melvovex_StarCRM_Mate.Text, this.Melvovex_StarCRM_ContactName.Text, this.Melvovex_StarCRM_ContactPhone.Text, this.Melvovex_StarCRM_Identity.Text, this.Melvovex_StarCRM_Bank.Text, this.Melvovex_StarCRM_ATM.Text, this.Melvovex_StarCRM_ICQ.Text, this.Melvovex_StarCRM_OICQ.Text, this.Melvovex_StarCRM_MSN.Text, this.Melvovex_StarCRM_LT.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_Recorder.Text, this.Melvovex_StarCRM_Info.Text, this.Melvovex_StarCRM_IsMailList.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N", this.Locked.Checked ? "Y" : "N");
                }
            }
        }

        /// <summary>
        /// Inserts the form's current contents as a new row, with the same validation and name
        /// check as an add. Because the shown name normally already exists, NotOnly blocks the copy
        /// unless the name is changed first.
        /// </summary>
        private void Btcopy_Click(object sender, EventArgs e)
        {
            if (this.ValidateCustom())
            {
                // Copying needs a stored record for the shown Id. If StoredRecord returns null, or
                // the role code is one of the two restricted ones, the copy is refused before any
                // database write.
                if ((GlobalWebData.StoredRecord("Melvovex_StarCRM_Linkman", this.Melvovex_StarCRM_Id.Text) == null) || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "录入员"))
                {
                    this.Msg.Text = "无权复制该记录";
                    return;
                }
                if (this.NotOnly(this.Melvovex_StarCRM_Name.Text))
                {
                    this.Msg.Text = "请确保联系人名的唯一性！建议使用张三2003、张三2这样的形式替代";
                }
                else
                {
                    // AddData repeats the role test and sets its own success text; the next line
                    // then replaces that text with the copy message.
                    this.AddData(this.Melvovex_StarCRM_Name.Text, (this.Melvovex_StarCRM_Sex.SelectedValue == null) ? "" : this.Melvovex_StarCRM_Sex.SelectedValue, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Dept.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Tech.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_Birthday.Text, this.Melvovex_StarCRM_Country.Text, this.Melvovex_StarCRM_City.Text, this.Melvovex_StarCRM_Address.Text, this.Melvovex_StarCRM_Postnum.Text, this.Melvovex_StarCRM_URL.Text, this.Melvovex_StarCRM_Like.Text, this.Melvovex_StarCRM_FirstTime.Text, this.Melvovex_StarCRM_LatelyTime.Text, (this.Melvovex_StarCRM_Salary.Text == "") ? 0 : Convert.ToInt32(this.Melvovex_StarCRM_Salary.Text), this.Melvovex_StarCRM_NationPlace.Text, this.Melvovex_StarCRM_Nation.Text, this.Melvovex_StarCRM_Mate.Text, this.Melvovex_StarCRM_ContactName.Text, this.Melvovex_StarCRM_ContactPhone.Text, this.Melvovex_StarCRM_Identity.Text, this.Melvovex_StarCRM_Bank.Text, this.Melvovex_StarCRM_ATM.Text, this.Melvovex_StarCRM_ICQ.Text, this.Melvovex_StarCRM_OICQ.Text, this.Melvovex_StarCRM_MSN.Text, this.Melvovex_StarCRM_LT.Text, this.Melvovex_StarCRM_Department.Text, this.Melvovex_StarCRM_Time.Text, this.Melvovex_StarCRM_Recorder.Text, this.Melvovex_StarCRM_Info.Text, this.Melvovex_StarCRM_IsMailList.Checked ? "Y" : "N", this.Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N", this.DeleteFlag.Checked ? "Y" : "N", this.Locked.Checked ? "Y" : "N");
                    this.Msg.Text = "已成功复制记录";
                }
            }
        }

        /// <summary>
        /// Leaves for the contact analysis page; nothing on the form is saved.
        /// </summary>
        private void Btsearch_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("AnalyseLinkman.aspx");
        }

        /// <summary>
        /// Each click flips the panel's current visibility.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            this.Panel1.Visible = !this.Panel1.Visible;
        }

        /// <summary>
        /// Returns to the contact list without saving.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("Linkman.aspx");
        }

        /// <summary>
        /// Opens the contact group page without saving.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("LinkmanGroup.aspx");
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            this.Panel2.Visible = !this.Panel2.Visible;
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            this.Panel3.Visible = !this.Panel3.Visible;
        }

        /// <summary>
        /// Updates the row whose Melvovex_StarCRM_Id equals the first argument with the other 42
        /// values, taken in the same order as AddData's parameters. As there, each parameter hides
        /// the control field of the same name.
        /// </summary>
        private void EditData(int Melvovex_StarCRM_Id, string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Sex, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Dept, string Melvovex_StarCRM_Class, string Melvovex_StarCRM_Work, string Melvovex_StarCRM_Postion, string Melvovex_StarCRM_Tech, string Melvovex_StarCRM_Phone, string Melvovex_StarCRM_Mobile, string Melvovex_StarCRM_Fax, string Melvovex_StarCRM_Email, string Melvovex_StarCRM_Birthday, string Melvovex_StarCRM_Country, string Melvovex_StarCRM_City, string Melvovex_StarCRM_Address, string Melvovex_StarCRM_Postnum, string Melvovex_StarCRM_URL, string Melvovex_StarCRM_Like, string Melvovex_StarCRM_FirstTime, string Melvovex_StarCRM_LatelyTime, int Melvovex_StarCRM_Salary, string Melvovex_StarCRM_NationPlace, string Melvovex_StarCRM_Nation, string Melvovex_StarCRM_Mate, string Melvovex_StarCRM_ContactName, string Melvovex_StarCRM_ContactPhone, string Melvovex_StarCRM_Identity, string Melvovex_StarCRM_Bank, string Melvovex_StarCRM_ATM, string Melvovex_StarCRM_ICQ, string Melvovex_StarCRM_OICQ, string Melvovex_StarCRM_MSN, string Melvovex_StarCRM_LT, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_Recorder, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsMailList, string Melvovex_StarCRM_IsPublic, string DeleteFlag, string Locked)
        {
            // The lock state is read from the stored row, not from the form's Locked box, so a
            // record locked after this page was loaded is still refused.
            DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_Linkman", Melvovex_StarCRM_Id.ToString());
            // Refuses when the row no longer exists, when its stored Locked value is "Y", or for
            // the two restricted role codes. An administrator can tick Locked and save once. After
            // the stored value is "Y", every later edit fails here regardless of role, so
            // unlocking through this page also fails.
            if ((stored == null) || ("Y" == stored["Locked"].ToString()) || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "录入员"))
            {
                this.Msg.Text = "无权修改该记录";
                return;
            }
            ADOHelper helper = new ADOHelper();
            // The key is an int and is concatenated without quotes, so the where clause matches
            // only that id.
            string s = "update Melvovex_StarCRM_Linkman set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name) + "', Melvovex_StarCRM_Sex='" + SqlText(Melvovex_StarCRM_Sex) + "', Melvovex_StarCRM_Client='" + SqlText(Melvovex_StarCRM_Client) + "', Melvovex_StarCRM_Dept='" + SqlText(Melvovex_StarCRM_Dept) + "', Melvovex_StarCRM_Class='" + SqlText(Melvovex_StarCRM_Class) + "', Melvovex_StarCRM_Work='" + SqlText(Melvovex_StarCRM_Work) + "', Melvovex_StarCRM_Postion='" + SqlText(Melvovex_StarCRM_Postion) + "', Melvovex_StarCRM_Tech='" + SqlText(Melvovex_StarCRM_Tech) + "', Melvovex_StarCRM_Phone='" + SqlText(Melvovex_StarCRM_Phone) + "', Melvovex_StarCRM_Mobile='" + SqlText(Melvovex_StarCRM_Mobile) + "', Melvovex_StarCRM_Fax='" + SqlText(Melvovex_StarCRM_Fax) + "', Melvovex_StarCRM_Email='" + SqlText(Melvovex_StarCRM_Email) + "', Melvovex_StarCRM_Birthday='" + SqlText(Melvovex_StarCRM_Birthday) + "', Melvovex_StarCRM_Country='" + SqlText(Melvovex_StarCRM_Country) + "', Melvovex_StarCRM_City='" + SqlText(Melvovex_StarCRM_City) + "', Melvovex_StarCRM_Address='" + SqlText(Melvovex_StarCRM_Address) + "', Melvovex_StarCRM_Postnum='" + SqlText(Melvovex_StarCRM_Postnum) + "', Melvovex_StarCRM_URL='" + SqlText(Melvovex_StarCRM_URL) + "', Melvovex_StarCRM_Like='" + SqlText(Melvovex_StarCRM_Like) + "', Melvovex_StarCRM_FirstTime='" + SqlText(Melvovex_StarCRM_FirstTime) + "', Melvovex_StarCRM_LatelyTime='" + SqlText(Melvovex_StarCRM_LatelyTime) + "', Melvovex_StarCRM_Salary=" + Melvovex_StarCRM_Salary + ", Melvovex_StarCRM_NationPlace='" + SqlText(Melvovex_StarCRM_NationPlace) + "', Melvovex_StarCRM_Nation='" + SqlText(Melvovex_StarCRM_Nation) + "', Melvovex_StarCRM_Mate='" + SqlText(Melvovex_StarCRM_Mate) + "', Melvovex_StarCRM_ContactName='" + SqlText(Melvovex_StarCRM_ContactName) + "', Melvovex_StarCRM_ContactPhone='" + SqlText(Melvovex_StarCRM_ContactPhone) + "', Melvovex_StarCRM_Identity='" + SqlText(Melvovex_StarCRM_Identity) + "', Melvovex_StarCRM_Bank='" + SqlText(Melvovex_StarCRM_Bank) + "', Melvovex_StarCRM_ATM='" + SqlText(Melvovex_StarCRM_ATM) + "', Melvovex_StarCRM_ICQ='" + SqlText(Melvovex_StarCRM_ICQ) + "', Melvovex_StarCRM_OICQ='" + SqlText(Melvovex_StarCRM_OICQ) + "', Melvovex_StarCRM_MSN='" + SqlText(Melvovex_StarCRM_MSN) + "', Melvovex_StarCRM_LT='" + SqlText(Melvovex_StarCRM_LT) + "', Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "', Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time) + "', Melvovex_StarCRM_Recorder='" + SqlText(Melvovex_StarCRM_Recorder) + "', Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "', Melvovex_StarCRM_IsMailList='" + SqlText(Melvovex_StarCRM_IsMailList) + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "',Locked='" + SqlText(Locked) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + "";
            helper.ExecuteUpdate(s);
            helper.Dispose();
            this.Msg.Text = "已成功修改记录";
        }

        /// <summary>
        /// Sends the birthday text to the shared TimePast page wrapped in single quotes: a box
        /// holding X produces StrTime='X'. The text is not URL-encoded.
        /// </summary>
        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_Birthday.Text + "'");
        }

        /// <summary>
        /// Opens the client edit page for the company named in the Client box, passing that text
        /// unencoded as StrName.
        /// </summary>
        private void ImageClient_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("../CRM/ClientEdit.aspx?StrName=" + this.Melvovex_StarCRM_Client.Text);
        }

        /// <summary>
        /// Same TimePast hand-off as ImageButton1_Click, for the first meeting time.
        /// </summary>
        private void Imagebutton2_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_FirstTime.Text + "'");
        }

        /// <summary>
        /// Same TimePast hand-off, for the latest contact time.
        /// </summary>
        private void Imagebutton3_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_LatelyTime.Text + "'");
        }

        /// <summary>
        /// Same TimePast hand-off, for the entry time.
        /// </summary>
        private void Imagebutton4_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_StarCRM_Time.Text + "'");
        }

        /// <summary>
        /// Attaches the click handlers and Page_Load. It must run from OnInit, before Load and
        /// before postback events are raised, or none of these handlers fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.ImageClient.Click += new ImageClickEventHandler(this.ImageClient_Click);
            this.ImageButton1.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            this.Imagebutton4.Click += new ImageClickEventHandler(this.Imagebutton4_Click);
            this.Button4.Click += new EventHandler(this.Button4_Click);
            this.Imagebutton2.Click += new ImageClickEventHandler(this.Imagebutton2_Click);
            this.Imagebutton3.Click += new ImageClickEventHandler(this.Imagebutton3_Click);
            this.Button5.Click += new EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new EventHandler(this.Btcopy_Click);
            this.Btsearch.Click += new EventHandler(this.Btsearch_Click);
            this.Button3.Click += new EventHandler(this.Button3_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.BtPrint.Click += new EventHandler(this.BtPrint_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Prepares the form only on the first request. On postbacks this method does nothing, so
        /// values the user has typed are not overwritten by stored or default data.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // Session["Css"] and Session["RoleCode"] must exist, and in add mode
                // Session["Department"] and Session["Name"] as well; calling ToString on any
                // missing entry throws NullReferenceException.
                this.Melvovex_StarCRM_Info.DesignModeCss = base.Session["Css"].ToString();
                // mode=add opens a blank form. Any other value, or no mode at all, is treated as
                // editing an existing record loaded by ReadData.
                if (base.Request.QueryString["mode"] == "add")
                {
                    this.BtSubmit.Text = "添加记录";
                    this.BtPrint.Enabled = false;
                    this.Btcopy.Enabled = false;
                    this.Melvovex_StarCRM_Department.Text = base.Session["Department"].ToString();
                    // The entry time is the server's current time in its default string format,
                    // and it is saved as text with the record.
                    this.Melvovex_StarCRM_Time.Text = DateTime.Now.ToString();
                    this.Melvovex_StarCRM_Recorder.Text = base.Session["Name"].ToString();
                }
                else
                {
                    this.BtSubmit.Text = "修改记录";
                    // The panel opens by default only when editing; in add mode it keeps its
                    // markup setting.
                    this.Panel3.Visible = true;
                    this.ReadData();
                    // Locked is known only after ReadData has filled the box, so this test must
                    // follow the call. A locked record keeps Submit disabled for every role,
                    // administrators included.
                    if (this.Locked.Checked)
                    {
                        this.BtSubmit.Enabled = false;
                    }
                }
                // Both flags start read-only for everyone, and the administrator test below
                // re-enables them, so these lines must come first.
                this.Locked.Enabled = false;
                this.DeleteFlag.Enabled = false;
                // Hiding here only changes what is displayed; AddData, EditData and Btcopy_Click
                // repeat the same role test before writing.
                if (GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "只读用户") || GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "录入员"))
                {
                    this.Btcopy.Visible = false;
                    this.BtSubmit.Visible = false;
                }
                if (GlobalWebData.IsIn(base.Session["RoleCode"].ToString(), "管理员"))
                {
                    this.Locked.Enabled = true;
                    this.DeleteFlag.Enabled = true;
                }
                // Each jump button shows only if its field had text when the form was first
                // filled. This runs only on the first request, so later changes to the fields do
                // not update it.
                this.ImageButton1.Visible = this.Melvovex_StarCRM_Birthday.Text != "";
                this.Imagebutton2.Visible = this.Melvovex_StarCRM_FirstTime.Text != "";
                this.Imagebutton3.Visible = this.Melvovex_StarCRM_LatelyTime.Text != "";
                this.Imagebutton4.Visible = this.Melvovex_StarCRM_Time.Text != "";
                this.ImageClient.Visible = this.Melvovex_StarCRM_Client.Text != "";
            }
        }

        /// <summary>
        /// Fills the form from one database row chosen by query string: id selects by key and
        /// StrName by exact name. When both are present StrName wins, because its assignment comes
        /// second. With neither, sql stays empty and is still passed to ExecuteRead, and any
        /// exception raised there is caught and shown.
        /// </summary>
        private void ReadData()
        {
            string sql = "";
            string idText = base.Request.QueryString["id"];
            string strName = base.Request.QueryString["StrName"];
            if (idText != null)
            {
                int id;
                // If id is not a number, TryParse leaves 0. For example, id=abc produces a query
                // for Melvovex_StarCRM_Id=0.
                int.TryParse(idText, out id);
                sql = "select * from  [Melvovex_StarCRM_Linkman] where  Melvovex_StarCRM_Id=" + id;
            }
            if (strName != null)
            {
                // top 1 means that when names repeat, the form loads whichever matching row the
                // database returns first.
                sql = "select top 1 * from  [Melvovex_StarCRM_Linkman] where  Melvovex_StarCRM_Name='" + SqlText(strName) + "'";
            }
            try
            {
                ADOHelper helper = new ADOHelper();
                OleDbDataReader reader = helper.ExecuteRead(sql);
                // With no matching row the loop body never runs, which leaves every box at its
                // markup default and Melvovex_StarCRM_Id empty. If several rows come back, each
                // overwrites the previous one, so the last row is what shows.
                while (reader.Read())
                {
                    this.Melvovex_StarCRM_Id.Text = reader["Melvovex_StarCRM_Id"].ToString();
                    this.Melvovex_StarCRM_Name.Text = reader["Melvovex_StarCRM_Name"].ToString();
                    // FindByValue returns null when the stored value is not one of the list's
                    // items, and in that case no item is selected.
                    ListItem sex = this.Melvovex_StarCRM_Sex.Items.FindByValue(reader["Melvovex_StarCRM_Sex"].ToString());
                    if (sex != null)
                    {
                        sex.Selected = true;
                    }
                    this.Melvovex_StarCRM_Client.Text = reader["Melvovex_StarCRM_Client"].ToString();
                    this.Melvovex_StarCRM_Dept.Text = reader["Melvovex_StarCRM_Dept"].ToString();
                    this.Melvovex_StarCRM_Class.Text = reader["Melvovex_StarCRM_Class"].ToString();
                    this.Melvovex_StarCRM_Work.Text = reader["Melvovex_StarCRM_Work"].ToString();
                    this.Melvovex_StarCRM_Postion.Text = reader["Melvovex_StarCRM_Postion"].ToString();
                    this.Melvovex_StarCRM_Tech.Text = reader["Melvovex_StarCRM_Tech"].ToString();
                    this.Melvovex_StarCRM_Phone.Text = reader["Melvovex_StarCRM_Phone"].ToString();
                    this.Melvovex_StarCRM_Mobile.Text = reader["Melvovex_StarCRM_Mobile"].ToString();
                    this.Melvovex_StarCRM_Fax.Text = reader["Melvovex_StarCRM_Fax"].ToString();
                    this.Melvovex_StarCRM_Email.Text = reader["Melvovex_StarCRM_Email"].ToString();
                    this.Melvovex_StarCRM_Birthday.Text = reader["Melvovex_StarCRM_Birthday"].ToString();
                    this.Melvovex_StarCRM_Country.Text = reader["Melvovex_StarCRM_Country"].ToString();
                    this.Melvovex_StarCRM_City.Text = reader["Melvovex_StarCRM_City"].ToString();
                    this.Melvovex_StarCRM_Address.Text = reader["Melvovex_StarCRM_Address"].ToString();
                    this.Melvovex_StarCRM_Postnum.Text = reader["Melvovex_StarCRM_Postnum"].ToString();
                    this.Melvovex_StarCRM_URL.Text = reader["Melvovex_StarCRM_URL"].ToString();
                    this.Melvovex_StarCRM_Like.Text = reader["Melvovex_StarCRM_Like"].ToString();
                    this.Melvovex_StarCRM_FirstTime.Text = reader["Melvovex_StarCRM_FirstTime"].ToString();
                    this.Melvovex_StarCRM_LatelyTime.Text = reader["Melvovex_StarCRM_LatelyTime"].ToString();
                    this.Melvovex_StarCRM_Salary.Text = reader["Melvovex_StarCRM_Salary"].ToString();
                    this.Melvovex_StarCRM_NationPlace.Text = reader["Melvovex_StarCRM_NationPlace"].ToString();
                    this.Melvovex_StarCRM_Nation.Text = reader["Melvovex_StarCRM_Nation"].ToString();
                    this.Melvovex_StarCRM_Mate.Text = reader["Melvovex_StarCRM_Mate"].ToString();
                    this.Melvovex_StarCRM_ContactName.Text = reader["Melvovex_StarCRM_ContactName"].ToString();
                    this.Melvovex_StarCRM_ContactPhone.Text = reader["Melvovex_StarCRM_ContactPhone"].ToString();
                    this.Melvovex_StarCRM_Identity.Text = reader["Melvovex_StarCRM_Identity"].ToString();
                    this.Melvovex_StarCRM_Bank.Text = reader["Melvovex_StarCRM_Bank"].ToString();
                    this.Melvovex_StarCRM_ATM.Text = reader["Melvovex_StarCRM_ATM"].ToString();
                    this.Melvovex_StarCRM_ICQ.Text = reader["Melvovex_StarCRM_ICQ"].ToString();
                    this.Melvovex_StarCRM_OICQ.Text = reader["Melvovex_StarCRM_OICQ"].ToString();
                    this.Melvovex_StarCRM_MSN.Text = reader["Melvovex_StarCRM_MSN"].ToString();
                    this.Melvovex_StarCRM_LT.Text = reader["Melvovex_StarCRM_LT"].ToString();
                    this.Melvovex_StarCRM_Info.Text = reader["Melvovex_StarCRM_Info"].ToString();
                    this.Melvovex_StarCRM_Department.Text = reader["Melvovex_StarCRM_Department"].ToString();
                    this.Melvovex_StarCRM_Time.Text = reader["Melvovex_StarCRM_Time"].ToString();
                    this.Melvovex_StarCRM_Recorder.Text = reader["Melvovex_StarCRM_Recorder"].ToString();
                    // Each flag counts as set only for exactly "Y". "N", any other text, and a
                    // null column (whose ToString is an empty string) all clear the box.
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
                    if ("Y" == reader["Locked"].ToString())
                    {
                        this.Locked.Checked = true;
                    }
                    else
                    {
                        this.Locked.Checked = false;
                    }
                    if ("Y" == reader["Melvovex_StarCRM_IsMailList"].ToString())
                    {
                        this.Melvovex_StarCRM_IsMailList.Checked = true;
                    }
                    else
                    {
                        this.Melvovex_StarCRM_IsMailList.Checked = false;
                    }
                    if ("Y" == reader["Melvovex_StarCRM_IsWeb"].ToString())
                    {
                        this.Melvovex_StarCRM_IsWeb.Checked = true;
                    }
                    else
                    {
                        this.Melvovex_StarCRM_IsWeb.Checked = false;
                    }
                }
                // Reached only when reading succeeds. The catch below handles failures from the
                // helper, from ExecuteRead, or from a column lookup by a name the result lacks.
                reader.Close();
                helper.Dispose();
            }
            catch (Exception exception)
            {
                this.Msg.Text = exception.Message;
            }
        }

        /// <summary>
        /// Returns true when at least one row already has exactly this name, meaning the name is
        /// not unique. Only the first row is read, so the number of matches does not matter. On any
        /// exception the message goes to Msg and false is returned, which lets the caller go ahead
        /// with the insert.
        /// </summary>
        private bool NotOnly(string str)
        {
            string sql = "select Melvovex_StarCRM_Name from  [Melvovex_StarCRM_Linkman] where  Melvovex_StarCRM_Name='" + SqlText(str) + "'";
            try
            {
                ADOHelper helper = new ADOHelper();
                OleDbDataReader reader = helper.ExecuteRead(sql);
                bool found = reader.Read();
                reader.Close();
                helper.Dispose();
                return found;
            }
            catch (Exception exception)
            {
                this.Msg.Text = exception.Message;
            }
            return false;
        }

        /// <summary>
        /// Registers the handlers before base.OnInit, so they are in place for every later stage of
        /// the page life cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Checks six fields through Validator.ValidateList: the name must be non-empty, the three
        /// date fields must pass IsDate, Salary must pass IsInt and Email must pass IsEMail, under
        /// whatever rules CheckType defines. Any returned row counts as a failure. It shows the
        /// grid and returns false, which stops both submit and copy before any database access.
        /// </summary>
        private bool ValidateCustom()
        {
            ArrayList mColumnsToValidate = new ArrayList();
            mColumnsToValidate.Add(new ValidateInfo("联系人姓名", this.Melvovex_StarCRM_Name.Text, CheckType.IsNotEmpty));
            mColumnsToValidate.Add(new ValidateInfo("第一次会谈时间", this.Melvovex_StarCRM_FirstTime.Text, CheckType.IsDate));
            mColumnsToValidate.Add(new ValidateInfo("生日", this.Melvovex_StarCRM_Birthday.Text, CheckType.IsDate));
            mColumnsToValidate.Add(new ValidateInfo("最近联络时间", this.Melvovex_StarCRM_LatelyTime.Text, CheckType.IsDate));
            mColumnsToValidate.Add(new ValidateInfo("年薪", this.Melvovex_StarCRM_Salary.Text, CheckType.IsInt));
            mColumnsToValidate.Add(new ValidateInfo("电子邮件", this.Melvovex_StarCRM_Email.Text, CheckType.IsEMail));
            DataTable table = Validator.ValidateList(mColumnsToValidate);
            // The returned table is bound straight to DGValidate, so its rows are the messages the
            // user sees.
            if (table.Rows.Count > 0)
            {
                this.DGValidate.DataSource = table.DefaultView;
                this.DGValidate.DataBind();
                this.DGValidate.Visible = true;
                return false;
            }
            // The grid is hidden on success so that messages from an earlier failed attempt no
            // longer show.
            this.DGValidate.Visible = false;
            return true;
        }
    }
}
