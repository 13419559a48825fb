/*
 * Lets the user browse cities by province, or search them by area code, postal code and city name,
 * and shows the rows in a paged grid. The province list decides the mode: while an item is
 * selected, the grid and its pager use BindDbGrid for that province. The search button clears the
 * selection, so BindGrid and the three text boxes then drive paging. Both binds read the page size
 * from Session["PageSizeB"] each time.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebOCRM.Tools
{
    /// <summary>
    /// Lists rows of Melvovex_StarCRM_City, either by the province chosen in Lprovince or by text
    /// matches on area code, postal code and city name.
    /// </summary>
    public class CitySearch : System.Web.UI.Page
    {
        protected Label Label1;
        protected Label Label2;
        protected TextBox AreaCoding;
        protected TextBox ZIP;
        protected ListBox Lprovince;
        protected DataGrid DataGrid1;
        protected Label Msg;
        protected Label Label3;
        protected Label Label4;
        protected TextBox City;
        protected Button Button1;

        #region << Page_Load >>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Session["PageSizeB"] sets the rows per page before the first bind.
                DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
                BindList();
                // Needs at least one province row, or Items[0] throws ArgumentOutOfRangeException;
                // the first province is shown at start.
                Lprovince.Items[0].Selected = true;
                this.BindDbGrid(Convert.ToInt32(Lprovince.SelectedValue));

            }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Button1.Click += new EventHandler(Button1_Click);
            Lprovince.SelectedIndexChanged += new EventHandler(Lprovince_SelectedIndexChanged);
            DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
            Load += new EventHandler(Page_Load);
        }

        #region << 按地市查询搜索 >>
        void BindGrid(string AreaCoding, string ZIP, string City)
        {
            // ProvinceID>0 is the fixed first condition, so each added filter can begin with AND.
            string strSql = "select * from Melvovex_StarCRM_City where ProvinceID>0";
            // Each non-empty box adds one LIKE filter with wildcards on both sides, so the text
            // may occur anywhere. For example, ZIP "10" alone gives ...where ProvinceID>0 AND ZIP
            // like '%10%' order by City desc.
            if (AreaCoding != string.Empty && AreaCoding != null)
                strSql = strSql + " AND AreaCoding like '%" + SqlText(AreaCoding) + "%'";
            if (ZIP != string.Empty && ZIP != null)
                strSql = strSql + " AND ZIP like '%" + SqlText(ZIP) + "%'";
            if (City != string.Empty && City != null)
                strSql = strSql + " AND City like '%" + SqlText(City) + "%'";
            strSql = strSql + " order by City desc";
            WebOCRM.include.ADOHelper conn = new WebOCRM.include.ADOHelper();
            DataSet objds = conn.ExecuteGet(strSql); 
            conn.Dispose();
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            DataGrid1.DataSource = objds.Tables[0].DefaultView;
            DataGrid1.DataBind();
        }
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        //查询
        private void Button1_Click(object sender, EventArgs e)
        {
            // A new result set may have fewer pages, and a page index past its end makes DataBind
            // throw.
            DataGrid1.CurrentPageIndex = 0;
            // No province stays chosen, so the pager pages through this search.
            Lprovince.ClearSelection();
            this.BindGrid(AreaCoding.Text, ZIP.Text, City.Text);
        }

        #endregion

        #region << 根据省份显示地市 >>
        private void Lprovince_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGrid1.CurrentPageIndex = 0;
            this.BindDbGrid(Convert.ToInt32(Lprovince.SelectedValue));
            // DataGrid1.Items counts only the rows on the current page, not all matching cities.
            Msg.Text = "当前页有" + DataGrid1.Items.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
        }
        #endregion

        //页面改变
        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // SelectedIndex is -1 after Button1 clears the selection, so the search path is taken.
            // It uses the boxes' current text, which may differ from the text of the last search.
            if (Lprovince.SelectedIndex >= 0)
                this.BindDbGrid(Convert.ToInt32(Lprovince.SelectedValue));
            else
                this.BindGrid(AreaCoding.Text, ZIP.Text, City.Text);
        }

        void BindDbGrid(int provinceId)
        {
            string strSql;
            // 0 lists every city with no province filter; any other value comes from the list as
            // an int, so it goes into the SQL unquoted.
            if (provinceId == 0)
            {
                 strSql = "select * from Melvovex_StarCRM_City order by City";
            }
            else
            {
                strSql = "select * from Melvovex_StarCRM_City where ProvinceID="+provinceId+" order by City";
            }
            WebOCRM.include.ADOHelper conn = new WebOCRM.include.ADOHelper();
            DataSet objds = conn.ExecuteGet(strSql); 
            conn.Dispose();
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            DataGrid1.DataSource = objds.Tables[0].DefaultView;
            DataGrid1.DataBind();
        }

        void BindList()
        {
            //创建ListBox
            string StrSql = "Select * from Melvovex_StarCRM_Province order by Province";
            try
            {

                WebOCRM.include.ADOHelper conn = new WebOCRM.include.ADOHelper();
                OleDbDataReader objRead = conn.ExecuteRead(StrSql);
                while (objRead.Read())
                {
                    // The province name is shown, and the ID column becomes the item value that
                    // BindDbGrid later receives as an int.
                    Lprovince.Items.Add(new ListItem(objRead["Province"].ToString(), objRead["ID"].ToString()));
                }
                objRead.Close();
                conn.Dispose();
            }
            catch (Exception e)
            {
                // A failure leaves the list short or empty and shows its message; Page_Load then
                // fails at Items[0] if no item was added.
                Msg.Text = e.Message;
            }
        }
    }
}
