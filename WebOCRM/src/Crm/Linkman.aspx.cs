/*
 * Lists Linkman rows that are either public or belong to the session's department, narrowed by
 * optional search boxes and by a dropdown that picks flag 'N' or flag 'Y' rows, and lets
 * administrators flag checked rows 'Y'. Search, paging and delete all end in BindDbGrid, which
 * rebuilds the SQL, rebinds DataGrid1 and stores a text copy of the shown page in session.
 * Page_Load binds only on the first request and sets button and column visibility from the session
 * role code and a type=sel query flag. Session must already hold Department, PageSizeB and
 * RoleCode.
 */
namespace WebOCRM.Crm
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using WebOCRM.include;
    using Melvovex.Org.Kernel.Framework;

    public class Linkman : Page
    {
        protected Button BtnDelete;
        protected Button Button1;
        protected Button Button2;
        protected Button Button5;
        protected DataGrid DataGrid1;
        protected DropDownList DropDownList1;
        protected LinkButton ExportExcel;
        protected LinkButton ExportPowerPoint;
        protected LinkButton ExportWord;
        protected Button ImBtAdd;
        protected Label Label1;
        protected Label Label10;
        protected Label Label11;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        protected Label Lgrid;
        protected Panel Panel1;
        protected TextBox Melvovex_StarCRM_City;
        protected TextBox Melvovex_StarCRM_Class;
        protected TextBox Melvovex_StarCRM_Client;
        protected TextBox Melvovex_StarCRM_Email;
        protected TextBox Melvovex_StarCRM_Fax;
        protected TextBox Melvovex_StarCRM_Mobile;
        protected TextBox Melvovex_StarCRM_Name;
        protected TextBox Melvovex_StarCRM_Phone;
        protected TextBox Melvovex_StarCRM_Postion;
        protected TextBox Melvovex_StarCRM_Sex;
        protected TextBox Melvovex_StarCRM_Work;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal built by string
        /// concatenation; null passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the SELECT from the DropDownList1 choice, the session department and each
        /// non-empty argument, each of which adds an AND ... like '%value%' clause. It then binds
        /// the current page and copies that page's cell texts into a DataTable for the export
        /// session keys.
        /// </summary>
        private void BindDbGrid(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Sex, string Melvovex_StarCRM_Client, string Melvovex_StarCRM_Class, string Melvovex_StarCRM_Work, string Melvovex_StarCRM_Postion, string Melvovex_StarCRM_Phone, string Melvovex_StarCRM_Mobile, string Melvovex_StarCRM_Fax, string Melvovex_StarCRM_Email, string Melvovex_StarCRM_City)
        {
            // Index 0 of DropDownList1 selects DeleteFlag='N' rows, and any other index selects
            // DeleteFlag='Y' rows. Both branches keep the same public-or-own-department condition.
            string str = (this.DropDownList1.SelectedIndex == 0) ? ("select * from Melvovex_StarCRM_Linkman where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(this.Session["Department"].ToString()) + "' )") : ("select * from Melvovex_StarCRM_Linkman where DeleteFlag='Y' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + SqlText(this.Session["Department"].ToString()) + "' )");
            if ((Melvovex_StarCRM_Name != string.Empty) && (Melvovex_StarCRM_Name != null))
            {
                str = str + " AND Melvovex_StarCRM_Name like '%" + SqlText(Melvovex_StarCRM_Name) + "%'";
            }
            if ((Melvovex_StarCRM_Sex != string.Empty) && (Melvovex_StarCRM_Sex != null))
            {
                str = str + " AND Melvovex_StarCRM_Sex like '%" + SqlText(Melvovex_StarCRM_Sex) + "%'";
            }
            if ((Melvovex_StarCRM_Client != string.Empty) && (Melvovex_StarCRM_Client != null))
            {
                str = str + " AND Melvovex_StarCRM_Client like '%" + SqlText(Melvovex_StarCRM_Client) + "%'";
            }
            if ((Melvovex_StarCRM_Class != string.Empty) && (Melvovex_StarCRM_Class != null))
            {
                str = str + " AND Melvovex_StarCRM_Class like '%" + SqlText(Melvovex_StarCRM_Class) + "%'";
            }
            if ((Melvovex_StarCRM_Work != string.Empty) && (Melvovex_StarCRM_Work != null))
            {
                str = str + " AND Melvovex_StarCRM_Work like '%" + SqlText(Melvovex_StarCRM_Work) + "%'";
            }
            if ((Melvovex_StarCRM_Postion != string.Empty) && (Melvovex_StarCRM_Postion != null))
            {
                str = str + " AND Melvovex_StarCRM_Postion like '%" + SqlText(Melvovex_StarCRM_Postion) + "%'";
            }
            if ((Melvovex_StarCRM_Phone != string.Empty) && (Melvovex_StarCRM_Phone != null))
            {
                str = str + " AND Melvovex_StarCRM_Phone like '%" + SqlText(Melvovex_StarCRM_Phone) + "%'";
            }
            if ((Melvovex_StarCRM_Mobile != string.Empty) && (Melvovex_StarCRM_Mobile != null))
            {
                str = str + " AND Melvovex_StarCRM_Mobile like '%" + SqlText(Melvovex_StarCRM_Mobile) + "%'";
            }
            if ((Melvovex_StarCRM_Fax != string.Empty) && (Melvovex_StarCRM_Fax != null))
            {
                str = str + " AND Melvovex_StarCRM_Fax like '%" + SqlText(Melvovex_StarCRM_Fax) + "%'";
            }
            if ((Melvovex_StarCRM_Email != string.Empty) && (Melvovex_StarCRM_Email != null))
            {
                str = str + " AND Melvovex_StarCRM_Email like '%" + SqlText(Melvovex_StarCRM_Email) + "%'";
            }
            if ((Melvovex_StarCRM_City != string.Empty) && (Melvovex_StarCRM_City != null))
            {
                str = str + " AND Melvovex_StarCRM_City like '%" + SqlText(Melvovex_StarCRM_City) + "%'";
            }
            // The Client query string value adds an exact-match condition on top of any
            // like-filter from the Client text box, so both must hold.
            string client = this.Request.QueryString["Client"];
            if ((client != string.Empty) && (client != null))
            {
                str = str + " AND Melvovex_StarCRM_Client = '" + SqlText(client) + "'";
            }
            str = str + " order by Melvovex_StarCRM_Id desc";
            ADOHelper helper = new ADOHelper();
            DataSet dataSet = helper.ExecuteGet(str);
            helper.Dispose();
            this.DataGrid1.PageSize = Convert.ToInt32(this.Session["PageSizeB"].ToString());
            // Pulls the page index back when it points past the last row, which can happen after
            // deleting or narrowing the filter. Example: PageSize 10, page index 3, 25 rows gives
            // 30 >= 25, so the index becomes 24/10 = 2. With 0 rows, Max(0, -1) keeps it at 0.
            if (this.DataGrid1.CurrentPageIndex * this.DataGrid1.PageSize >= dataSet.Tables[0].Rows.Count) this.DataGrid1.CurrentPageIndex = Math.Max(0, dataSet.Tables[0].Rows.Count - 1) / this.DataGrid1.PageSize;
            this.DataGrid1.DataSource = dataSet.Tables[0].DefaultView;
            this.DataGrid1.DataBind();
            // Only the items on the current page are copied, with column headers as names and cell
            // text as values. Template-column cells may carry empty Text.
            DataTable table = new DataTable();
            for (int i = 0; i < this.DataGrid1.Columns.Count; i++)
            {
                table.Columns.Add(new DataColumn(this.DataGrid1.Columns[i].HeaderText, typeof(string)));
            }
            for (int j = 0; j < this.DataGrid1.Items.Count; j++)
            {
                DataRow row = table.NewRow();
                for (int k = 0; k < this.DataGrid1.Columns.Count; k++)
                {
                    row[k] = this.DataGrid1.Items[j].Cells[k].Text;
                }
                table.Rows.Add(row);
            }
            // The same table object is stored under both keys, so a change through one key is seen
            // through the other.
            this.Session["exexcel"] = table;
            this.Session["exword"] = table;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Starts a new search from the first page. BindDbGrid sets PageSize again from the
            // same session value.
            this.DataGrid1.PageSize = Convert.ToInt32(this.Session["PageSizeB"]);
            this.DataGrid1.CurrentPageIndex = 0;
            this.BindDbGrid(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Sex.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_City.Text);
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            this.Panel1.Visible = !this.Panel1.Visible;
            // The button caption follows the panel state, so each click flips both.
            this.Button2.Text = this.Panel1.Visible ? "隐藏条件↓" : "更多条件↓";
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("AnalyseLinkman.aspx");
        }

        /// <summary>
        /// Flags each checked row on the current page as 'Y' one UPDATE at a time, then rebinds
        /// with the current search boxes so the page reflects the change.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            //删除只给管理员，与加载时启用按钮的规则相同
            if (!GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "管理员"))
            {
                return;
            }
            for (int i = 0; i < this.DataGrid1.Items.Count; i++)
            {
                CheckBox box = (CheckBox) this.DataGrid1.Items[i].FindControl("ChkDelete");
                // The row id is read from this hidden box's CssClass. Convert.ToInt32 throws if it
                // is not a number.
                TextBox hiddenBox = (TextBox) this.DataGrid1.Items[i].FindControl("TextBox1");
                if (box.Checked)
                {
                    this.DoDelete(Convert.ToInt32(hiddenBox.CssClass), "Y");
                }
            }
            this.BindDbGrid(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Sex.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_City.Text);
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("LinkmanGroup.aspx");
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Rebinding is needed because the grid does not re-query by itself. The search boxes
            // still hold the last entered values from view state.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.BindDbGrid(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Sex.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_City.Text);
        }

        /// <summary>
        /// Sets DeleteFlag on one row by id. It is called with "Y" here, and the id is an int, so
        /// only the flag value goes through SqlText.
        /// </summary>
        private void DoDelete(int id, string YorN)
        {
            ADOHelper helper = new ADOHelper();
            string sql = "update Melvovex_StarCRM_Linkman set DeleteFlag='" + SqlText(YorN) + "' where Melvovex_StarCRM_Id=" + id + "";
            helper.ExecuteUpdate(sql);
            helper.Dispose();
        }

        private void ExportExcel_Click(object sender, EventArgs e)
        {
            // Columns 1 and 10 are hidden on the grid before it is handed to the exporter. The
            // grid is not rebound here, so it exports the items restored from view state.
            this.DataGrid1.Columns[10].Visible = false;
            this.DataGrid1.Columns[1].Visible = false;
            string filename = "Linkman.xls";
            new DataGridExcelExporter(this.DataGrid1, this.Page).Export(filename);
        }

        private void ExportPowerPoint_Click(object sender, EventArgs e)
        {
            // Same column hiding as the Excel export, with a PowerPoint exporter and file name.
            this.DataGrid1.Columns[10].Visible = false;
            this.DataGrid1.Columns[1].Visible = false;
            string filename = "Linkman.ppt";
            new DataGridPowerPointExporter(this.DataGrid1, this.Page).Export(filename);
        }

        private void ExportWord_Click(object sender, EventArgs e)
        {
            // Same column hiding as the Excel export, with a Word exporter and file name.
            this.DataGrid1.Columns[10].Visible = false;
            this.DataGrid1.Columns[1].Visible = false;
            string filename = "Linkman.doc";
            new DataGridWordExporter(this.DataGrid1, this.Page).Export(filename);
        }

        private void ImBtAdd_Click(object sender, EventArgs e)
        {
            // Opens the edit page in add mode.
            this.Response.Redirect("LinkmanEdit.aspx?mode=add");
        }

        private void ImBtAdd_Click(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Wires the control events and the Load handler. It must run before the Load stage, which
        /// is why OnInit calls it.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.Button5.Click += new EventHandler(this.Button5_Click);
            this.ImBtAdd.Click += new EventHandler(this.ImBtAdd_Click);
            this.BtnDelete.Click += new EventHandler(this.BtnDelete_Click);
            this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.ExportPowerPoint.Click += new EventHandler(this.ExportPowerPoint_Click);
            this.ExportWord.Click += new EventHandler(this.ExportWord_Click);
            this.ExportExcel.Click += new EventHandler(this.ExportExcel_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            // Handlers are subscribed before base.OnInit, so they are in place for every later
            // page event.
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Sets the browser confirm prompt on every request, so the delete postback only
            // happens if the user accepts.
            this.BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
            if (!base.IsPostBack)
            {
                this.DataGrid1.PageSize = Convert.ToInt32(this.Session["PageSizeB"]);
                this.BindDbGrid(this.Melvovex_StarCRM_Name.Text, this.Melvovex_StarCRM_Sex.Text, this.Melvovex_StarCRM_Client.Text, this.Melvovex_StarCRM_Class.Text, this.Melvovex_StarCRM_Work.Text, this.Melvovex_StarCRM_Postion.Text, this.Melvovex_StarCRM_Phone.Text, this.Melvovex_StarCRM_Mobile.Text, this.Melvovex_StarCRM_Fax.Text, this.Melvovex_StarCRM_Email.Text, this.Melvovex_StarCRM_City.Text);
                // Column 0 is hidden by default and shown only in selection mode further down.
                this.DataGrid1.Columns[0].Visible = false;
                // Counts items on the current page only, not the total matching rows.
                this.Lgrid.Text = "当前页有" + this.DataGrid1.Items.Count.ToString() + "条记录; 当前设置" + this.DataGrid1.PageSize.ToString() + "条记录/每页";
                for (int i = 0; i < this.DataGrid1.Items.Count; i++)
                {
                    CheckBox box = (CheckBox) this.DataGrid1.Items[i].FindControl("ChkDelete");
                    TextBox hiddenBox = (TextBox) this.DataGrid1.Items[i].FindControl("TextBox1");
                    // Rows whose hidden box has AccessKey "Y" start with their checkbox ticked.
                    if (hiddenBox.AccessKey == "Y")
                    {
                        box.Checked = true;
                    }
                }
                // Hides delete, add and column 10 first, then the role checks below turn back on
                // what each role may use.
                this.BtnDelete.Visible = false;
                this.ImBtAdd.Visible = false;
                this.DataGrid1.Columns[10].Visible = false;
                if (GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "管理员"))
                {
                    this.BtnDelete.Visible = true;
                    this.ImBtAdd.Visible = true;
                    this.DataGrid1.Columns[10].Visible = true;
                }
                // These two roles get only the add button, not delete or column 10.
                if (GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "操作员") || GlobalWebData.IsIn(this.Session["RoleCode"].ToString(), "录入员"))
                {
                    this.ImBtAdd.Visible = true;
                }
                // type=sel switches to selection mode. It overrides the role settings above by
                // hiding add, delete, Button5 and columns 1, 7, 8 and 10, and showing column 0.
                if (this.Request.QueryString["type"] == "sel")
                {
                    this.ImBtAdd.Visible = false;
                    this.DataGrid1.Columns[0].Visible = true;
                    this.DataGrid1.Columns[1].Visible = false;
                    this.DataGrid1.Columns[7].Visible = false;
                    this.DataGrid1.Columns[8].Visible = false;
                    this.DataGrid1.Columns[10].Visible = false;
                    this.BtnDelete.Visible = false;
                    this.Button5.Visible = false;
                }
            }
        }
    }
}
