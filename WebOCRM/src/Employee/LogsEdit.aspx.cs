/*
 * Lets an employee add, view, edit, copy and print one row of the Melvovex_StarCRM_WorkLogs table.
 * On first load, Page_Load picks add or edit mode from the "mode" query value. In edit mode it
 * fills the form through ReadData and leaves saving and copying enabled only when the session
 * "Name" matches the loaded row's name. Saving and copying run ValidateCustom, then build SQL text
 * with SqlText and pass it to ADOHelper, and EditData and the copy handler check ownership again
 * against the stored row. Printing puts the non-empty fields into a DataTable in Session and
 * redirects to a print page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace WebOCRM.Employee
{
    public class LogsEdit : Page
    {
        protected Button Button1;
        /// <summary>
        /// Holds the record key loaded by ReadData; EditData, the copy handler and the print table
        /// all read it back from here, so in edit mode it must keep the loaded value across
        /// postbacks.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Id;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label6;
        protected Label Label4;
        protected Label Label5;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        protected TextBox Melvovex_StarCRM_Department;
        protected CheckBox Melvovex_StarCRM_IsPublic;
        /// <summary>
        /// Stored as the text "Y" or "N" in the DeleteFlag column, both when read and when written.
        /// </summary>
        protected CheckBox DeleteFlag;
        protected Panel Panel1;
        protected Button Button5;
        /// <summary>
        /// Rich-text editor for the log body; Page_Load sets its design-mode stylesheet from the
        /// session "Css" entry.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
        protected Panel Panel3;
        protected Button BtSubmit;
        protected Button BtPrint;
        protected Button Button2;
        protected Label Msg;
        protected TextBox Melvovex_StarCRM_Name;
        protected TextBox Melvovex_StarCRM_Time;
        protected TextBox Melvovex_StarCRM_CoName;
        protected TextBox Melvovex_StarCRM_Result;
        protected TextBox Melvovex_StarCRM_Way;
        protected TextBox Melvovex_StarCRM_From;
        protected TextBox Melvovex_StarCRM_FromTime;
        protected TextBox Melvovex_StarCRM_To;
        protected Label Label10;
        protected TextBox Melvovex_StarCRM_ToTime;
        protected Label Label11;
        protected TextBox Melvovex_StarCRM_Client;
        protected Label Label12;
        protected TextBox Melvovex_StarCRM_Linkman;
        protected Label Label13;
        protected TextBox Melvovex_StarCRM_Money;
        protected Button Button3;
        protected Button Btcopy;
        protected ImageButton ImageButton1;
        protected ImageButton Imagebutton2;
        protected ImageButton ImageClient;
        protected ImageButton ImageLinkman;
        /// <summary>
        /// Index 0 sends printing to PrintInfo.aspx, and any other index sends it to
        /// PrintInfoWord.aspx.
        /// </summary>
        protected DropDownList PrintList;
        /// <summary>
        /// Hidden unless ValidateCustom finds problems; it then lists the rows returned by the
        /// validator.
        /// </summary>
        protected DataGrid DGValidate;
        /// <summary>
        /// All setup runs only on the first request, because on postbacks the controls keep their
        /// values through view state. The session entries "Css", "Name" and "Department" must exist
        /// here, or ToString throws on null.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
                // The "mode" query value stays in the URL on postbacks, so BtSubmit_Click reads it
                // again to choose between insert and update.
                if (Request.QueryString["mode"] == "add")
                {
                    BtSubmit.Text = "添加记录";
                    BtPrint.Enabled = false;
                    Btcopy.Enabled = false;
                    // The fill-in time defaults to the server's current time, formatted with the
                    // current culture.
                    Melvovex_StarCRM_Time.Text = System.DateTime.Now.ToString();
                    Melvovex_StarCRM_Name.ReadOnly = true;
                    Melvovex_StarCRM_Name.Text = Session["Name"].ToString();
                    Melvovex_StarCRM_Department.Text = Session["Department"].ToString();
                }
                else
                {
                    BtSubmit.Text = "修改记录";
                    Melvovex_StarCRM_Name.ReadOnly = true;
                    Panel3.Visible = true;
                    // When "id" is absent the value is null, which is not equal to "", so ReadData
                    // still runs. Convert.ToInt32(null) gives 0, so the query looks for id 0, and
                    // if no row has that id the form stays empty.
                    if (Request.QueryString["id"] != "")
                    {
                        ReadData();
                    }
                    // Ownership test after loading: if no row was read, the name box is empty and
                    // differs from any non-empty session name, so saving and copying end up
                    // disabled.
                    if (Session["Name"].ToString() != Melvovex_StarCRM_Name.Text)
                    {
                        BtSubmit.Enabled = false;
                        Btcopy.Enabled = false;
                    }
                    else
                    {
                        BtSubmit.Enabled = true;
                        Btcopy.Enabled = true;
                    }
                }
                // Each shortcut button shows only when its field has text. In add mode all four
                // fields start empty, so all four buttons are hidden, and a postback does not
                // change this because the code runs only on first load.
                ImageButton1.Visible = (Melvovex_StarCRM_FromTime.Text != "");
                Imagebutton2.Visible = (Melvovex_StarCRM_ToTime.Text != "");
                ImageClient.Visible = (Melvovex_StarCRM_Client.Text != "");
                ImageLinkman.Visible = (Melvovex_StarCRM_Linkman.Text != "");
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so that the Click handlers and the Load
        /// handler are attached before the page raises those events.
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
            Button1.Click += Button1_Click;
            ImageButton1.Click += ImageButton1_Click;
            Imagebutton2.Click += Imagebutton2_Click;
            ImageClient.Click += ImageClient_Click;
            ImageLinkman.Click += ImageLinkman_Click;
            Button5.Click += Button5_Click;
            BtSubmit.Click += BtSubmit_Click;
            Btcopy.Click += Btcopy_Click;
            Button3.Click += Button3_Click;
            Button2.Click += Button2_Click;
            BtPrint.Click += BtPrint_Click;
            this.Load += Page_Load;
        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Toggles Panel1 on each click; the panel's state is kept across postbacks.
            Panel1.Visible = !Panel1.Visible;

        }
        private void Button5_Click(object sender, System.EventArgs e)
        {
            // Toggles Panel3, which Page_Load makes visible at first in edit mode.
            Panel3.Visible = !Panel3.Visible;


        }
        private void BtSubmit_Click(object sender, System.EventArgs e)
        {
            // Validation happens before anything is written; on failure the errors are already
            // shown in DGValidate, so the handler simply stops.
            if (!ValidateCustom())
            {
                return;
            }
            if (Request.QueryString["mode"] == "add")
            {
                AddData(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Result.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_From.Text, Melvovex_StarCRM_FromTime.Text, Melvovex_StarCRM_To.Text, Melvovex_StarCRM_ToTime.Text, Melvovex_StarCRM_Client.Text, Melvovex_StarCRM_Linkman.Text, (Melvovex_StarCRM_Money.Text == "") ? 0 : Convert.ToDouble(Melvovex_StarCRM_Money.Text), Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text, (Melvovex_StarCRM_IsPublic.Checked) ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
            }
            else
            {
                // The key comes from the Id box that ReadData filled. The name passed in comes
                // from a read-only box, and EditData checks ownership again against the stored row
                // before it updates anything.
                EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text), Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Result.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_From.Text, Melvovex_StarCRM_FromTime.Text, Melvovex_StarCRM_To.Text, Melvovex_StarCRM_ToTime.Text, Melvovex_StarCRM_Client.Text, Melvovex_StarCRM_Linkman.Text, (Melvovex_StarCRM_Money.Text == "") ? 0 : Convert.ToDouble(Melvovex_StarCRM_Money.Text), Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text, (Melvovex_StarCRM_IsPublic.Checked) ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
            }
        }
        /// <summary>
        /// Builds a two-column label/value table with one row for each non-empty field, in the
        /// fixed order below. For example, a log with only the name and time filled in yields two
        /// rows, "员工姓名" and "填写日期". Nothing is read from the database, so the table shows the form
        /// as it is now, saved or not.
        /// </summary>
        private void BtPrint_Click(object sender, System.EventArgs e)
        {
            //对DataTable的数据列进行类型定义
            DataTable printTable = new DataTable();
            printTable.Columns.Add(new DataColumn("描述", typeof(string)));
            printTable.Columns.Add(new DataColumn("对应值", typeof(string)));
            //为DataTable添加行并同时赋值
            DataRow toDr;
            if (Melvovex_StarCRM_Id.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "编号";
                toDr[1] = Melvovex_StarCRM_Id.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Name.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "员工姓名";
                toDr[1] = Melvovex_StarCRM_Name.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Time.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "填写日期";
                toDr[1] = Melvovex_StarCRM_Time.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_CoName.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "配合人员";
                toDr[1] = Melvovex_StarCRM_CoName.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Result.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "做了什么";
                toDr[1] = Melvovex_StarCRM_Result.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Way.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "问题与方法";
                toDr[1] = Melvovex_StarCRM_Way.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_From.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "出发地点";
                toDr[1] = Melvovex_StarCRM_From.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_FromTime.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "开始时间";
                toDr[1] = Melvovex_StarCRM_FromTime.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_To.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "到达地点";
                toDr[1] = Melvovex_StarCRM_To.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_ToTime.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "结束时间";
                toDr[1] = Melvovex_StarCRM_ToTime.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Client.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "涉及客户";
                toDr[1] = Melvovex_StarCRM_Client.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Linkman.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "涉及联系人";
                toDr[1] = Melvovex_StarCRM_Linkman.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Money.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "费用";
                toDr[1] = Melvovex_StarCRM_Money.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Department.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "所在部门";
                toDr[1] = Melvovex_StarCRM_Department.Text;
                printTable.Rows.Add(toDr);
            }
            if (Melvovex_StarCRM_Info.Text != "")
            {
                toDr = printTable.NewRow();
                toDr[0] = "内容";
                toDr[1] = Melvovex_StarCRM_Info.Text;
                printTable.Rows.Add(toDr);
            }
            //将DataTable中的数据存在Session中
            Session["PrintInfo"] = printTable;
            // Both session entries must be set before the redirect, because Response.Redirect ends
            // the current response and the print page reads them on the next request.
            Session["title"] = "工作日志";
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
            //返回
            Response.Redirect("Logs.aspx");
        }
        /// <summary>
        /// Loads the row whose id is in the query string and copies each column into its control
        /// with ToString, so a database null shows as an empty box. A non-numeric id makes
        /// Convert.ToInt32 throw; the catch block then puts the exception message in Msg, and the
        /// form stays empty.
        /// </summary>
        private void ReadData()
        {

            string strSql;
            string strID;
            strID = Request.QueryString["id"];
            try
            {
                strSql = "select * from  [Melvovex_StarCRM_WorkLogs] where  Melvovex_StarCRM_Id=" + Convert.ToInt32(strID);
                WebOCRM.include.ADOHelper TheHelper = new WebOCRM.include.ADOHelper();

                System.Data.OleDb.OleDbDataReader TheReader = TheHelper.ExecuteRead(strSql);
                // If the query returns several rows, each pass overwrites the controls, so the
                // last row wins. If it returns none, no control is touched.
                while (TheReader.Read())
                {

                    Melvovex_StarCRM_Id.Text = TheReader["Melvovex_StarCRM_Id"].ToString();
                    Melvovex_StarCRM_Name.Text = TheReader["Melvovex_StarCRM_Name"].ToString();
                    Melvovex_StarCRM_Time.Text = TheReader["Melvovex_StarCRM_Time"].ToString();
                    Melvovex_StarCRM_CoName.Text = TheReader["Melvovex_StarCRM_CoName"].ToString();
                    Melvovex_StarCRM_Result.Text = TheReader["Melvovex_StarCRM_Result"].ToString();
                    Melvovex_StarCRM_Way.Text = TheReader["Melvovex_StarCRM_Way"].ToString();
                    Melvovex_StarCRM_From.Text = TheReader["Melvovex_StarCRM_From"].ToString();
                    Melvovex_StarCRM_FromTime.Text = TheReader["Melvovex_StarCRM_FromTime"].ToString();
                    Melvovex_StarCRM_To.Text = TheReader["Melvovex_StarCRM_To"].ToString();
                    Melvovex_StarCRM_ToTime.Text = TheReader["Melvovex_StarCRM_ToTime"].ToString();
                    Melvovex_StarCRM_Client.Text = TheReader["Melvovex_StarCRM_Client"].ToString();
                    Melvovex_StarCRM_Linkman.Text = TheReader["Melvovex_StarCRM_Linkman"].ToString();
                    Melvovex_StarCRM_Money.Text = TheReader["Melvovex_StarCRM_Money"].ToString();
                    Melvovex_StarCRM_Department.Text = TheReader["Melvovex_StarCRM_Department"].ToString();
                    Melvovex_StarCRM_Info.Text = TheReader["Melvovex_StarCRM_Info"].ToString();

                    // Any stored value other than "Y", including null, leaves the box unchecked.
                    if ("Y" == TheReader["DeleteFlag"].ToString())
                    {
                        DeleteFlag.Checked = true;
                    }
                    else
                    {
                        DeleteFlag.Checked = false;
                    }
                    if ("Y" == TheReader["Melvovex_StarCRM_IsPublic"].ToString())
                    {
                        Melvovex_StarCRM_IsPublic.Checked = true;
                    }
                    else
                    {
                        Melvovex_StarCRM_IsPublic.Checked = false;
                    }
                }
                TheReader.Close();
                TheHelper.Dispose();

            }
            catch (Exception excData)
            {
                Msg.Text = excData.Message;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null passes through, and string concatenation then adds
        /// nothing for it.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts a new row built from the given values. Every text column is quoted and passed
        /// through SqlText, while the cost is written unquoted as the number's default string form.
        /// The key is not set here, so the new row gets whatever key the database assigns.
        /// </summary>
        private void AddData(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_CoName, string Melvovex_StarCRM_Result, string Melvovex_StarCRM_Way, string Melvovex_StarCRM_From, string Melvovex_StarCRM_FromTime, string Melvovex_StarCRM_To, string Melvovex_StarCRM_ToTime, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, double Melvovex_StarCRM_Money, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic, string DeleteFlag)
        {
            WebOCRM.include.ADOHelper TheHelper = new WebOCRM.include.ADOHelper();

            string strSql;

            strSql = "insert into Melvovex_StarCRM_WorkLogs(Melvovex_StarCRM_Name,Melvovex_StarCRM_Time,Melvovex_StarCRM_CoName,Melvovex_StarCRM_Result,Melvovex_StarCRM_Way,Melvovex_StarCRM_From,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_To,Melvovex_StarCRM_ToTime,Melvovex_StarCRM_Client,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Money,Melvovex_StarCRM_Department,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"
                + SqlText(Melvovex_StarCRM_Name) + "','"
                + SqlText(Melvovex_StarCRM_Time) + "','"
                + SqlText(Melvovex_StarCRM_CoName) + "','"
                + SqlText(Melvovex_StarCRM_Result) + "','"
                + SqlText(Melvovex_StarCRM_Way) + "','"
                + SqlText(Melvovex_StarCRM_From) + "','"
                + SqlText(Melvovex_StarCRM_FromTime) + "','"
                + SqlText(Melvovex_StarCRM_To) + "','"
                + SqlText(Melvovex_StarCRM_ToTime) + "','"
                + SqlText(Melvovex_StarCRM_Client) + "','"
                + SqlText(Melvovex_StarCRM_Linkman) + "',"
                + (Melvovex_StarCRM_Money) + ",'"
                + SqlText(Melvovex_StarCRM_Department) + "','"
                + SqlText(Melvovex_StarCRM_Info) + "','"
                + SqlText(Melvovex_StarCRM_IsPublic) + "','"
                + SqlText(DeleteFlag) + "')";
            TheHelper.ExecuteUpdate(strSql);
            TheHelper.Dispose();
            // The copy handler calls this too and then overwrites this message with its own.
            Msg.Text = "已成功添加记录";
        }

        private void EditData(int Melvovex_StarCRM_Id, string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_CoName, string Melvovex_StarCRM_Result, string Melvovex_StarCRM_Way, string Melvovex_StarCRM_From, string Melvovex_StarCRM_FromTime, string Melvovex_StarCRM_To, string Melvovex_StarCRM_ToTime, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Linkman, double Melvovex_StarCRM_Money, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic, string DeleteFlag)
        {
            // Ownership is checked against the stored row, not the form, because the name box
            // could differ from what is saved. A missing row or a name that differs from the
            // session name stops the update before any SQL is built.
            DataRow stored = WebOCRM.include.GlobalWebData.StoredRecord("Melvovex_StarCRM_WorkLogs", Melvovex_StarCRM_Id.ToString());
            if (stored == null || Session["Name"].ToString() != stored["Melvovex_StarCRM_Name"].ToString())
            {
                Msg.Text = "无权修改该记录";
                return;
            }
            WebOCRM.include.ADOHelper TheHelper = new WebOCRM.include.ADOHelper();

            string strSql;
            // Updates every editable column, including the name and DeleteFlag, for the one row
            // matching the integer key. The key and the cost go in unquoted, and all text values
            // go through SqlText.
            strSql = "update Melvovex_StarCRM_WorkLogs set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name) + "',"
                + "Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time) + "',"
                + "Melvovex_StarCRM_CoName='" + SqlText(Melvovex_StarCRM_CoName) + "',"
                + "Melvovex_StarCRM_Result='" + SqlText(Melvovex_StarCRM_Result) + "',"
                + "Melvovex_StarCRM_Way='" + SqlText(Melvovex_StarCRM_Way) + "',"
                + "Melvovex_StarCRM_From='" + SqlText(Melvovex_StarCRM_From) + "',"
                + "Melvovex_StarCRM_FromTime='" + SqlText(Melvovex_StarCRM_FromTime) + "',"
                + "Melvovex_StarCRM_To='" + SqlText(Melvovex_StarCRM_To) + "',"
                + "Melvovex_StarCRM_ToTime='" + SqlText(Melvovex_StarCRM_ToTime) + "',"
                + "Melvovex_StarCRM_Client='" + SqlText(Melvovex_StarCRM_Client) + "',"
                + "Melvovex_StarCRM_Linkman='" + SqlText(Melvovex_StarCRM_Linkman) + "',"
                + "Melvovex_StarCRM_Money=" + Melvovex_StarCRM_Money + ","
                + "Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "',"
                + "Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "',"
                + "Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',"
                + "DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + "";
            TheHelper.ExecuteUpdate(strSql);


            TheHelper.Dispose();
            Msg.Text = "已成功修改记录";
        }

        /// <summary>
        /// Collects the fields to check, each with a label and a check type. The validator returns
        /// a DataTable that holds a row for each failure, and the code treats any row as failure.
        /// The blank-check applies only to the name and the "做了什么" field. The two times and the
        /// cost are checked as date or decimal, and the form relies on those checks to accept an
        /// empty cost.
        /// </summary>
        private bool ValidateCustom()
        {
            //需要检证的信息
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(new WebOCRM.include.ValidateInfo("员工姓名", Melvovex_StarCRM_Name.Text, WebOCRM.include.CheckType.IsNotEmpty));
            list.Add(new WebOCRM.include.ValidateInfo("做了什么", Melvovex_StarCRM_Result.Text, WebOCRM.include.CheckType.IsNotEmpty));
            list.Add(new WebOCRM.include.ValidateInfo("开始时间", Melvovex_StarCRM_FromTime.Text, WebOCRM.include.CheckType.IsDate));
            list.Add(new WebOCRM.include.ValidateInfo("结束时间", Melvovex_StarCRM_ToTime.Text, WebOCRM.include.CheckType.IsDate));
            list.Add(new WebOCRM.include.ValidateInfo("费用", Melvovex_StarCRM_Money.Text, WebOCRM.include.CheckType.IsDecimal));
            DataTable dt = WebOCRM.include.Validator.ValidateList(list);
            if (dt.Rows.Count > 0)
            {
                // Binding to DefaultView shows one grid line per failure, and the grid is hidden
                // again on the next successful check.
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

        private void Button3_Click(object sender, System.EventArgs e)
        {
            //跳转到日历
            Response.Redirect("LogsCal.aspx");
        }
        /// <summary>
        /// Copies the current form into a new row through AddData, after validation and after
        /// confirming the session user owns the row named in the Id box. The original row is left
        /// unchanged, and the form keeps showing the original Id.
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            //保存复制
            if (!ValidateCustom())
            {
                return;
            }
            // The key is passed as the raw Id box text, unlike EditData, which converts it to an
            // integer first.
            DataRow stored = WebOCRM.include.GlobalWebData.StoredRecord("Melvovex_StarCRM_WorkLogs", Melvovex_StarCRM_Id.Text);
            if (stored == null || Session["Name"].ToString() != stored["Melvovex_StarCRM_Name"].ToString())
            {
                Msg.Text = "无权复制该记录";
                return;
            }
            AddData(Melvovex_StarCRM_Name.Text, Melvovex_StarCRM_Time.Text, Melvovex_StarCRM_CoName.Text, Melvovex_StarCRM_Result.Text, Melvovex_StarCRM_Way.Text, Melvovex_StarCRM_From.Text, Melvovex_StarCRM_FromTime.Text, Melvovex_StarCRM_To.Text, Melvovex_StarCRM_ToTime.Text, Melvovex_StarCRM_Client.Text, Melvovex_StarCRM_Linkman.Text, (Melvovex_StarCRM_Money.Text == "") ? 0 : Convert.ToDouble(Melvovex_StarCRM_Money.Text), Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text, (Melvovex_StarCRM_IsPublic.Checked) ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
            Msg.Text = "已成功复制记录";
        }
        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            //时间间距
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_FromTime.Text + "'");
        }

        private void Imagebutton2_Click(object sender, ImageClickEventArgs e)
        {
            //时间间距
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_StarCRM_ToTime.Text + "'");
        }

        private void ImageClient_Click(object sender, ImageClickEventArgs e)
        {
            //客户详细
            Response.Redirect("../CRM/ClientEdit.aspx?StrName=" + Melvovex_StarCRM_Client.Text);
        }

        private void ImageLinkman_Click(object sender, ImageClickEventArgs e)
        {
            //联系人详细
            Response.Redirect("../CRM/LinkmanEdit.aspx?StrName=" + Melvovex_StarCRM_Linkman.Text);
        }
    }
}
