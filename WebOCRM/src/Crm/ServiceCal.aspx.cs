/*
 * Shows a month calendar of the current session user's service records, each as a link to its edit
 * page. On the first load the month and year lists are filled and set to today. Changing either
 * list moves the calendar to day 1 of the chosen month. Each day cell is then filled by its own
 * database query.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;

namespace WebOCRM.Crm
{
	public class ServiceCal : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				FillCalendarChoices();
			}
		}
		
		/// <summary>
		/// Both Button1 and Button2 are wired to this handler in InitializeComponent.
		/// </summary>
		private void Button1_Click(object sender , System.EventArgs e){
			Response.Redirect("Service.aspx");
		}

		private void FillCalendarChoices()
		{
		// fill in the months
			DateTime currentMonth = new DateTime(DateTime.Today.Year, 1, 1);
			ListItem monthItem;
			int i;
			for (i = 0; i < 12; i ++)
			{
				monthItem = new ListItem(currentMonth.ToString("MMMM"), currentMonth.Month.ToString());
				MonthSelect.Items.Add(monthItem);
				currentMonth = currentMonth.AddMonths(1);
			}
			
			int j;
			// The year list runs from 1949 to whichever is later, 2020 or the current year, so the
			// current year is always present for the selection below.
			int lastYear = Math.Max(2020, DateTime.Now.Year);
			for(j=1949;j<=lastYear;j++)
			{				
				YearSelect.Items.Add(j.ToString());
			}

			// initialize to current month and year
			MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString ()).Selected = true;
			YearSelect.Items.FindByValue(DateTime.Now.Year.ToString ()).Selected = true;
		}

		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay day = e.Day;
			TableCell cell = e.Cell;			

			// This runs once for every day cell the calendar renders. Single quotes in the session
			// name are doubled so they stay inside the SQL string literal.
			string StrSQL="select * from Melvovex_StarCRM_Service where Melvovex_StarCRM_Name='"+Session["Name"].ToString().Replace("'", "''")+"' and DeleteFlag='N'";
			ADOHelper helper = new ADOHelper();
			OleDbDataReader rs=helper.ExecuteRead(StrSQL);
			try
			{
				while(rs.Read())
				{
					// The start is compared by date only, and the end by full time against the
					// day's midnight. A record ending at 10:00 on the 5th therefore still shows on
					// the 5th.
					if (Convert.ToDateTime(rs["Melvovex_StarCRM_FromTime"]).Date <= day.Date && Convert.ToDateTime(rs["Melvovex_StarCRM_ToTime"]) >= day.Date)				
						if(rs["Melvovex_StarCRM_Title"].ToString().Length<16)
							cell.Controls.Add(new LiteralControl("<br>■<a href=ServiceEdit.aspx?id="+HttpUtility.UrlEncode(rs["Melvovex_StarCRM_ID"].ToString())+"&mode=edit >"+HttpUtility.HtmlEncode(rs["Melvovex_StarCRM_Title"].ToString())+"</a>"));
						else
							cell.Controls.Add(new LiteralControl("<br>■<a href=ServiceEdit.aspx?id="+HttpUtility.UrlEncode(rs["Melvovex_StarCRM_ID"].ToString())+"&mode=edit >"+HttpUtility.HtmlEncode(rs["Melvovex_StarCRM_Title"].ToString().Substring(0,13))+"...</a>"));						
				}
			}
			finally
			{
				// The finally block closes the reader and disposes the helper even if a date
				// conversion throws.
				rs.Close();
				helper.Dispose();
			}
		}

		private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Choosing year 2021 and month 3 selects and shows 1 March 2021.
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
		}

		private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
		}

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
			this.MonthSelect.SelectedIndexChanged += new System.EventHandler(this.MonthSelect_SelectedIndexChanged);
			this.YearSelect.SelectedIndexChanged += new System.EventHandler(this.YearSelect_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
			this.Button2.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		protected System.Web.UI.WebControls.DropDownList MonthSelect;
		protected System.Web.UI.WebControls.DropDownList YearSelect;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Button Button2;
	}
}
