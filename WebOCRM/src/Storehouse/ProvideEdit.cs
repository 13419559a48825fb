/*
 * Adds or edits one supplier row through a form of text boxes, two Y/N check boxes and a rich-text
 * box. On first load Page_Load reads the query string: mode=add sets up an empty form, and any
 * other mode loads the row named by id through ReadData. BtSubmit checks the form with
 * ValidateCustom and then calls AddData or EditData, which build SQL text from the boxes and pass
 * each string through SqlText. BtPrint copies the filled boxes into a two-column table in
 * Session["PrintInfo"] and redirects to the print page, and Button2 returns to Provide.aspx.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WebOCRM.include;

namespace WebOCRM.Storehouse
{
    /// <summary>
    /// Edit page for one row of Melvovex_StarCRM_Provide. The query string "mode=add" creates a new
    /// row. Any other mode edits the row whose number is in "id".
    /// </summary>
    public class ProvideEdit : System.Web.UI.Page
    {
        protected Button Button1;
        /// <summary>
        /// Holds the row number: ReadData fills it from the table, and in edit mode BtSubmit parses
        /// it for the where clause of EditData's update.
        /// </summary>
        protected TextBox Melvovex_StarCRM_Id;
        protected Label Label1;
        protected TextBox Melvovex_StarCRM_Name;
        protected Label Label2;
        protected TextBox Melvovex_StarCRM_Time;
        protected Label Label3;
        protected TextBox Melvovex_StarCRM_City;
        protected Label Label14;
        protected TextBox Melvovex_StarCRM_Region;
        protected Label Label6;
        protected TextBox Melvovex_StarCRM_Address;
        protected Label Label17;
        protected TextBox Melvovex_StarCRM_Linkman;
        protected Label Label4;
        protected TextBox Melvovex_StarCRM_Postnum;
        protected Label Label15;
        protected TextBox Melvovex_StarCRM_Country;
        protected Label Label7;
        protected TextBox Melvovex_StarCRM_Province;
        protected Label Label10;
        protected TextBox Melvovex_StarCRM_Phone;
        protected Label Label5;
        protected TextBox Melvovex_StarCRM_Fax;
        protected Label Label8;
        protected TextBox Melvovex_StarCRM_Bank;
        protected Label Label9;
        protected TextBox Melvovex_StarCRM_BankAccount;
        protected Label Label13;
        protected TextBox Melvovex_StarCRM_URL;
        protected Label Label12;
        protected TextBox Melvovex_StarCRM_Mail;
        protected Label Label11;
        protected TextBox Melvovex_StarCRM_Department;
        protected Label Label16;
        protected TextBox Melvovex_StarCRM_TimeLimit;
        /// <summary>
        /// This box and DeleteFlag are saved as "Y" when checked and "N" otherwise, and ReadData
        /// checks them for an exact "Y".
        /// </summary>
        protected CheckBox Melvovex_StarCRM_IsPublic;
        protected CheckBox DeleteFlag;
        protected Panel Panel1;
        protected Button Button5;
        /// <summary>
        /// Rich-text box whose Text is written to the Info column and printed as the last row of
        /// the print table.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
        /// <summary>
        /// Made visible on first load in edit mode; Button5 flips it.
        /// </summary>
        protected Panel Panel3;
        protected Button BtSubmit;
        /// <summary>
        /// Disabled in add mode, so printing is offered only when a row is being edited.
        /// </summary>
        protected Button BtPrint;
        protected Button Button2;
        /// <summary>
        /// Shows the outcome of a save, or the message of an exception caught in ReadData.
        /// </summary>
        protected Label Msg;
        /// <summary>
        /// Lists the errors found by ValidateCustom and is hidden again once the checks pass.
        /// </summary>
        protected DataGrid DGValidate;

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks the boxes keep the user's input, and
            // reloading the row here would overwrite those edits.
            if (!IsPostBack)
            {
                // Session["Css"] must be set, because ToString on a missing entry throws
                // NullReferenceException; it sets the stylesheet used inside the editor's design
                // view.
                Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
                // The mode stays in the query string across postbacks, so BtSubmit_Click reads it
                // again rather than relying on anything set here.
                if (Request.QueryString["mode"] == "add")
                {
                    // 建立新数据
                    BtSubmit.Text = "添加记录";
                    // Nothing is saved yet, so there is no row to print.
                    BtPrint.Enabled = false;
                }
                else
                {
                    // 显示选定的数据记录
                    BtSubmit.Text = "修改记录";
                    Panel3.Visible = true;
                    // A missing id is null, not "", so it passes this test as well; ReadData then
                    // parses it to 0.
                    if (Request.QueryString["id"] != "")
                    {
                        ReadData();
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached during Init, so they exist before Load and before the click
            // events of a postback are raised.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Button1.Click += new EventHandler(Button1_Click);
            Button5.Click += new EventHandler(Button5_Click);
            BtSubmit.Click += new EventHandler(BtSubmit_Click);
            BtPrint.Click += new EventHandler(BtPrint_Click);
            Button2.Click += new EventHandler(Button2_Click);
            Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// 文本框隐藏
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Panel1.Visible = !Panel1.Visible;
        }
        /// <summary>
        /// Flips Panel3, which Page_Load makes visible in edit mode.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            Panel3.Visible = !Panel3.Visible;
        }

        private void BtSubmit_Click(object sender, EventArgs e)
        {
            // Stops before any database call when a check fails; ValidateCustom has already put
            // the errors in DGValidate.
            if (!ValidateCustom()) return;
            // In edit mode an empty Id box makes Convert.ToInt32 throw FormatException. Info is
            // passed before Department to match the parameter order of AddData and EditData.
            if (Request.QueryString["mode"] == "add")
            {
                // 添加新数据
                AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_TimeLimit.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_City.Text,Melvovex_StarCRM_Region.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_Country.Text,Melvovex_StarCRM_Province.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Bank.Text,Melvovex_StarCRM_BankAccount.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Mail.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N",DeleteFlag.Checked ? "Y" : "N");
            }
            else
            {
                // 更新旧数据
                EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_TimeLimit.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_City.Text,Melvovex_StarCRM_Region.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_Country.Text,Melvovex_StarCRM_Province.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Bank.Text,Melvovex_StarCRM_BankAccount.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Mail.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
            }
        }

        private void BtPrint_Click(object sender, EventArgs e)
        {
            // Builds label/value pairs from what the boxes hold at click time, saved or not, and a
            // box left empty gives no row. For example, with only the name and phone filled, the
            // table has two rows, name first.
            DataTable dtPrint = new DataTable();
            dtPrint.Columns.Add(new DataColumn("描述", typeof(string)));
            dtPrint.Columns.Add(new DataColumn("对应值", typeof(string)));
            DataRow dr;
            // Id comes first, so the printed list starts with the row number when there is one.
            if (Melvovex_StarCRM_Id.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "编号";
                dr[1] = Melvovex_StarCRM_Id.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Name.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "供应商名称";
                dr[1] = Melvovex_StarCRM_Name.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Time.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "成为供应时间";
                dr[1] = Melvovex_StarCRM_Time.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_TimeLimit.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "结束供应时间";
                dr[1] = Melvovex_StarCRM_TimeLimit.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Linkman.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "联系人姓名";
                dr[1] = Melvovex_StarCRM_Linkman.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_City.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "城市";
                dr[1] = Melvovex_StarCRM_City.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Region.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "地区";
                dr[1] = Melvovex_StarCRM_Region.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Address.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "地址";
                dr[1] = Melvovex_StarCRM_Address.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Postnum.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "邮政编码";
                dr[1] = Melvovex_StarCRM_Postnum.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Country.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "国家";
                dr[1] = Melvovex_StarCRM_Country.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Province.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "省份";
                dr[1] = Melvovex_StarCRM_Province.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Phone.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "电话号码";
                dr[1] = Melvovex_StarCRM_Phone.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Fax.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "传真号码";
                dr[1] = Melvovex_StarCRM_Fax.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Bank.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "开户银行";
                dr[1] = Melvovex_StarCRM_Bank.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_BankAccount.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "银行账户";
                dr[1] = Melvovex_StarCRM_BankAccount.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_URL.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "网址";
                dr[1] = Melvovex_StarCRM_URL.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Mail.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "电子邮件";
                dr[1] = Melvovex_StarCRM_Mail.Text;
                dtPrint.Rows.Add(dr);
            }
            if (Melvovex_StarCRM_Department.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "相关部门";
                dr[1] = Melvovex_StarCRM_Department.Text;
                dtPrint.Rows.Add(dr);
            }
            // Info is the last row, after Department.
            if (Melvovex_StarCRM_Info.Text != "")
            {
                dr = dtPrint.NewRow();
                dr[0] = "其他信息";
                dr[1] = Melvovex_StarCRM_Info.Text;
                dtPrint.Rows.Add(dr);
            }
            // The redirect starts a new request, so the table is carried in Session["PrintInfo"]
            // and not in this page's state.
            Session["PrintInfo"] = dtPrint;
            // Response.Redirect ends this response by default, so nothing after it runs.
            Response.Redirect("../include/PrintInfo.aspx?title=供应商");
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Provide.aspx");
        }

        #region 自定义函数
        /// <summary>
        /// Fills every box and both check boxes from the row whose Melvovex_StarCRM_Id equals the
        /// id in the query string.
        /// </summary>
        private void ReadData()
            {
				string strSql = "";
				string id = Request.QueryString["id"];
				int idValue;
				// TryParse leaves 0 when id is missing or not a number, so the query then asks for
				// Id 0. Because the id is parsed to an int, its text never enters the SQL.
				int.TryParse(id, out idValue);
				strSql = "select * from  [Melvovex_StarCRM_Provide] where  Melvovex_StarCRM_Id=" + idValue;
				try
				{
					ADOHelper conn = new ADOHelper();
					OleDbDataReader objRead = conn.ExecuteRead(strSql);
					// With no matching row the boxes keep what they held; with several rows the
					// last one read wins.
					while(objRead.Read())
					{
                        Melvovex_StarCRM_Id.Text = objRead["Melvovex_StarCRM_Id"].ToString();
                        Melvovex_StarCRM_Name.Text = objRead["Melvovex_StarCRM_Name"].ToString();
                        Melvovex_StarCRM_Time.Text = objRead["Melvovex_StarCRM_Time"].ToString();
                        Melvovex_StarCRM_TimeLimit.Text = objRead["Melvovex_StarCRM_TimeLimit"].ToString();
                        Melvovex_StarCRM_Linkman.Text = objRead["Melvovex_StarCRM_Linkman"].ToString();
                        Melvovex_StarCRM_City.Text = objRead["Melvovex_StarCRM_City"].ToString();
                        Melvovex_StarCRM_Region.Text = objRead["Melvovex_StarCRM_Region"].ToString();
                        Melvovex_StarCRM_Address.Text = objRead["Melvovex_StarCRM_Address"].ToString();
                        Melvovex_StarCRM_Postnum.Text = objRead["Melvovex_StarCRM_Postnum"].ToString();
                        Melvovex_StarCRM_Country.Text = objRead["Melvovex_StarCRM_Country"].ToString();
                        Melvovex_StarCRM_Province.Text = objRead["Melvovex_StarCRM_Province"].ToString();
                        Melvovex_StarCRM_Phone.Text = objRead["Melvovex_StarCRM_Phone"].ToString();
                        Melvovex_StarCRM_Fax.Text = objRead["Melvovex_StarCRM_Fax"].ToString();
                        Melvovex_StarCRM_Bank.Text = objRead["Melvovex_StarCRM_Bank"].ToString();
                        Melvovex_StarCRM_BankAccount.Text = objRead["Melvovex_StarCRM_BankAccount"].ToString();
                        Melvovex_StarCRM_URL.Text = objRead["Melvovex_StarCRM_URL"].ToString();
                        Melvovex_StarCRM_Mail.Text = objRead["Melvovex_StarCRM_Mail"].ToString();
                        Melvovex_StarCRM_Department.Text = objRead["Melvovex_StarCRM_Department"].ToString();
                        Melvovex_StarCRM_Info.Text = objRead["Melvovex_StarCRM_Info"].ToString();
                        // Only an exact "Y" checks the box; "N", a null column (whose ToString
                        // gives "") or any other text clears it.
                        if ("Y" == objRead["DeleteFlag"].ToString())
                        {
                            DeleteFlag.Checked = true;
                        }
                        else
                        {
                            DeleteFlag.Checked = false;
                        }
                        if ("Y" == objRead["Melvovex_StarCRM_IsPublic"].ToString())
                        {
                            Melvovex_StarCRM_IsPublic.Checked = true;
                        }
                        else
                        {
                            Melvovex_StarCRM_IsPublic.Checked = false;
                        }
					}
					objRead.Close();
					conn.Dispose();
				}
				catch(Exception ee)
				{
					// Any failure, such as a query error or a missing column, shows its message on
					// the page instead of an error page, and the boxes keep what was read up to
					// that point.
					Msg.Text=ee.Message;
				}			
			}
        /// <summary>
        /// Doubles each single quote so a value stays inside its '...' literal: O'Brien becomes
        /// O''Brien. A null stays null, and string concatenation then writes it as an empty
        /// literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// The contact name is written as text like the other boxes. IsPublic and DeleteFlag
        /// arrive as "Y" or "N".
        /// </summary>
        private void AddData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_TimeLimit,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_City,string Melvovex_StarCRM_Region,string Melvovex_StarCRM_Address,string Melvovex_StarCRM_Postnum,string Melvovex_StarCRM_Country,string Melvovex_StarCRM_Province,string Melvovex_StarCRM_Phone,string Melvovex_StarCRM_Fax,string Melvovex_StarCRM_Bank,string Melvovex_StarCRM_BankAccount,string Melvovex_StarCRM_URL,string Melvovex_StarCRM_Mail,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
        {
            // The column list names Department before Info and the values follow that order, while
            // the parameters take Info first; a change to either list must keep each value under
            // its own column.
            ADOHelper conn = new ADOHelper();
            string strsql = "insert into Melvovex_StarCRM_Provide(Melvovex_StarCRM_Name,Melvovex_StarCRM_Time,Melvovex_StarCRM_TimeLimit,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_City,Melvovex_StarCRM_Region,Melvovex_StarCRM_Address,Melvovex_StarCRM_Postnum,Melvovex_StarCRM_Country,Melvovex_StarCRM_Province,Melvovex_StarCRM_Phone,Melvovex_StarCRM_Fax,Melvovex_StarCRM_Bank,Melvovex_StarCRM_BankAccount,Melvovex_StarCRM_URL,Melvovex_StarCRM_Mail,Melvovex_StarCRM_Department,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('" + SqlText(Melvovex_StarCRM_Name) + "','" + SqlText(Melvovex_StarCRM_Time) + "','" + SqlText(Melvovex_StarCRM_TimeLimit) + "','" + SqlText(Melvovex_StarCRM_Linkman) + "','" + SqlText(Melvovex_StarCRM_City) + "','" + SqlText(Melvovex_StarCRM_Region) + "','" + SqlText(Melvovex_StarCRM_Address) + "','" + SqlText(Melvovex_StarCRM_Postnum) + "','" + SqlText(Melvovex_StarCRM_Country) + "','" + SqlText(Melvovex_StarCRM_Province) + "','" + SqlText(Melvovex_StarCRM_Phone) + "','" + SqlText(Melvovex_StarCRM_Fax) + "','" + SqlText(Melvovex_StarCRM_Bank) + "','" + SqlText(Melvovex_StarCRM_BankAccount) + "','" + SqlText(Melvovex_StarCRM_URL) + "','" + SqlText(Melvovex_StarCRM_Mail) + "','" + SqlText(Melvovex_StarCRM_Department) + "','" + SqlText(Melvovex_StarCRM_Info) + "','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "')";		
            // The query string still says add after success, so clicking submit again inserts
            // another row.
            conn.ExecuteUpdate(strsql);		
            conn.Dispose();
            Msg.Text="已成功添加记录";
        }
        /// <summary>
        /// Sets the twenty form columns of the row with the given id. The id is an int, so it goes
        /// into the where clause without quotes.
        /// </summary>
        private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_TimeLimit,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_City,string Melvovex_StarCRM_Region,string Melvovex_StarCRM_Address,string Melvovex_StarCRM_Postnum,string Melvovex_StarCRM_Country,string Melvovex_StarCRM_Province,string Melvovex_StarCRM_Phone,string Melvovex_StarCRM_Fax,string Melvovex_StarCRM_Bank,string Melvovex_StarCRM_BankAccount,string Melvovex_StarCRM_URL,string Melvovex_StarCRM_Mail,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
        {
            ADOHelper conn = new ADOHelper();
            // Each set clause names its column next to its value, so their order does not matter.
            // If no row has this id, the update changes nothing.
            string strsql = "update Melvovex_StarCRM_Provide set Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name) + "',Melvovex_StarCRM_Time='" + SqlText(Melvovex_StarCRM_Time) + "',Melvovex_StarCRM_TimeLimit='" + SqlText(Melvovex_StarCRM_TimeLimit) + "',Melvovex_StarCRM_City='" + SqlText(Melvovex_StarCRM_City) + "',Melvovex_StarCRM_Region='" + SqlText(Melvovex_StarCRM_Region) + "',Melvovex_StarCRM_Address='" + SqlText(Melvovex_StarCRM_Address) + "',Melvovex_StarCRM_Postnum='" + SqlText(Melvovex_StarCRM_Postnum) + "',Melvovex_StarCRM_Country='" + SqlText(Melvovex_StarCRM_Country) + "',Melvovex_StarCRM_Province='" + SqlText(Melvovex_StarCRM_Province) + "',Melvovex_StarCRM_Linkman='" + SqlText(Melvovex_StarCRM_Linkman) + "',Melvovex_StarCRM_Phone='" + SqlText(Melvovex_StarCRM_Phone) + "',Melvovex_StarCRM_Fax='" + SqlText(Melvovex_StarCRM_Fax) + "',Melvovex_StarCRM_Bank='" + SqlText(Melvovex_StarCRM_Bank) + "',Melvovex_StarCRM_BankAccount='" + SqlText(Melvovex_StarCRM_BankAccount) + "',Melvovex_StarCRM_URL='" + SqlText(Melvovex_StarCRM_URL) + "',Melvovex_StarCRM_Mail='" + SqlText(Melvovex_StarCRM_Mail) + "',Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) + "',Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + "',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id + "";		
            conn.ExecuteUpdate(strsql);		
            conn.Dispose();
            Msg.Text="已成功修改记录";
        }
        /// <summary>
        /// 验证数据
        /// </summary>
        private bool ValidateCustom()
        {
            // Each ValidateInfo pairs a caption for the error list with a value and a check type.
            // Validator.ValidateList returns a table with a row for each problem it finds.
            ArrayList vList = new ArrayList();

            // The name must not be empty, and both dates must pass the IsDate check.
            vList.Add(new WebOCRM.include.ValidateInfo("供应商名称", this.Melvovex_StarCRM_Name.Text, WebOCRM.include.CheckType.IsNotEmpty));
            vList.Add(new WebOCRM.include.ValidateInfo("成为供应商时间", this.Melvovex_StarCRM_Time.Text, WebOCRM.include.CheckType.IsDate));
            vList.Add(new WebOCRM.include.ValidateInfo("结束供应商时间", this.Melvovex_StarCRM_TimeLimit.Text, WebOCRM.include.CheckType.IsDate));
            
            DataTable errTable = WebOCRM.include.Validator.ValidateList(vList);

            // Any row means at least one check failed: the grid shows the rows and the save is
            // skipped.
            if (errTable.Rows.Count > 0)
            {
                DGValidate.DataSource = errTable.DefaultView;
                DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;
            }
            else
            {
                // Hides errors left over from an earlier failed submit.
                DGValidate.Visible = false;
                return true;
            }
        }
        #endregion
    }
}
