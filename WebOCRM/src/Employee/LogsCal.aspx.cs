/*
 * Builds a monthly calendar of work log entries for the signed-in user's department and lists each
 * entry on every day it spans. On the first request the month and year dropdowns are filled and
 * preset to today. Changing either dropdown moves the calendar to the first day of the chosen
 * month. Each day cell is filled by its own database query, and both buttons lead back to the log
 * list page.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOCRM.Employee
{
    public class LogsCal : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DropDownList MonthSelect;
        protected System.Web.UI.WebControls.DropDownList YearSelect;
        protected System.Web.UI.WebControls.Calendar Calendar1;
        protected System.Web.UI.WebControls.Button Button2;

        private void Page_Load(object sender, System.EventArgs e)
        {

            if (IsPostBack == false)
            {
                FillCalendarChoices();

            }
        }

        protected override void OnInit(EventArgs e)
        {

            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MonthSelect.SelectedIndexChanged += new System.EventHandler(this.MonthSelect_SelectedIndexChanged);
            this.YearSelect.SelectedIndexChanged += new System.EventHandler(this.YearSelect_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
            this.Button2.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// Handles both Button1 and Button2, because InitializeComponent wires both Click events to
        /// this method.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Logs.aspx");
        }
        private void FillCalendarChoices()
        {
            //Create a collection of months to select from, add to dropdownlist
            DateTime FirstMonth = new DateTime(DateTime.Today.Year, 1, 1);
            // Item values are the month numbers 1 to 12 with no leading zero, so the lookup at the
            // end of this method finds the current month by matching
            // DateTime.Now.Month.ToString().
            for (int i = 0; i < 12; i++)
            {

                MonthSelect.Items.Add(new ListItem(FirstMonth.ToString("MMMM"), FirstMonth.Month.ToString()));

                FirstMonth = FirstMonth.AddMonths(1);
            }
            //add available years to dropdownlist
            int LastYear = Math.Max(2020, DateTime.Now.Year);
            // The last year is at least the current year, so the current year is always in the
            // list when it is selected below.
            for (int y = 1949; y <= LastYear; y++)
            {
                YearSelect.Items.Add(y.ToString());
            }
            //Set selected date to todays date
            MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
            YearSelect.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
        }

        /// <summary>
        /// Runs once for each day cell the calendar renders. It reads every public entry and every
        /// entry of the session's department, then keeps those whose range covers this day.
        /// </summary>
        private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
        {


            CalendarDay d = e.Day;
            TableCell cal = e.Cell;


            // Single quotes in the department name are doubled so the value stays inside its SQL
            // string literal.
            string sqlstr = "select * from Melvovex_StarCRM_WorkLogs where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";

            WebOCRM.include.ADOHelper Helper = new WebOCRM.include.ADOHelper();
            OleDbDataReader reader = Helper.ExecuteRead(sqlstr);

            while (reader.Read())
            {
                //Events Add to Calendar
                if (Convert.ToDateTime(reader["Melvovex_StarCRM_FromTime"]).Date <= d.Date && Convert.ToDateTime(reader["Melvovex_StarCRM_ToTime"]) >= d.Date)
                {
                    // Results shorter than 16 characters are shown in full. A 20-character result
                    // is shown as its first 13 characters followed by "...".
                    if (reader["Melvovex_StarCRM_Result"].ToString().Length < 16)
                    {
                        cal.Controls.Add(new LiteralControl("<br>" + HttpUtility.HtmlEncode(reader["Melvovex_StarCRM_Name"].ToString()) + ":" + "<a href=LogsEdit.aspx?id=" + HttpUtility.UrlEncode(reader["Melvovex_StarCRM_ID"].ToString()) + "&mode=edit >" + HttpUtility.HtmlEncode(reader["Melvovex_StarCRM_Result"].ToString()) + "</a>"));
                    }
                    else
                    {
                        cal.Controls.Add(new LiteralControl("<br>" + HttpUtility.HtmlEncode(reader["Melvovex_StarCRM_Name"].ToString()) + ":" + "<a href=LogsEdit.aspx?id=" + HttpUtility.UrlEncode(reader["Melvovex_StarCRM_ID"].ToString()) + "&mode=edit >" + HttpUtility.HtmlEncode(reader["Melvovex_StarCRM_Result"].ToString().Substring(0, 13)) + "...</a>"));
                    }
                }
            }
            Helper.Dispose();

        }


        private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // The same first-of-month date is set as both the selected and the visible date, so
            // the calendar moves to the month chosen in the two lists.
            Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);

        }

        private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Mirrors the year handler, so the calendar moves whichever list changes.
            Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);

        }
    }
}
