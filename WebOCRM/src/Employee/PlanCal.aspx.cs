/*
 * Shows a calendar of tasks for the signed-in user, with month and year drop-downs to move between
 * months and buttons that go back to the plan list. On the first load the drop-downs are filled
 * and set to today; later postbacks keep their items. When either drop-down changes, the calendar
 * jumps to day 1 of the chosen month and year. As each day cell renders, the task table is queried
 * and every task whose date range covers that day is added as a link to its edit page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace WebOCRM.Employee
{
	/// <summary>
	/// PlanCal 的摘要描述。
	/// </summary>
	public class PlanCal : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList MonthSelect;
		protected System.Web.UI.WebControls.DropDownList YearSelect;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Button Button2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				FillCalendarChoices();
			}
		}
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 此為 ASP.NET Web Form 設計師所需的呼叫。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the handlers, Load included, are
			// attached before the page's events fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 此為設計師支援所需的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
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
		#endregion

		/// <summary>
		/// Both Button1 and Button2 are wired to this handler.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Plan.aspx");
		}

		#region
		private void FillCalendarChoices()
		{
			
			// Starts at January of the current year only so that the loop can step through the
			// twelve month names.
			DateTime dt = new DateTime(DateTime.Today.Year,1,1);
			
			for(int j=0; j<12; j++)
			{
				// Item values are "1" to "12" with no leading zero, the same form as
				// DateTime.Month.ToString(), which the lookup at the end relies on.
				MonthSelect.Items.Add(new ListItem(dt.ToString("MMMM"), dt.Month.ToString()));
				
				dt = dt.AddMonths(1);
			}
			
			// The range runs from 1949 to 2020, or to the current year if that is later, so the
			// current year is always in the list.
			for(int j=1949; j<=Math.Max(2020, DateTime.Now.Year); j++)
			{
				YearSelect.Items.Add(j.ToString());
			}
			MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
			YearSelect.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
		}

		//利用 Calendar 物件中的 CalendarDay 物件（每一天所產生）與 TableCell 物件（Calendar裡每格）
		//達到特別改變一些日期的顯示的樣式
		private void Calendar1_DayRender(object sender, DayRenderEventArgs e)
		{  
			CalendarDay day = e.Day;
			TableCell cell = e.Cell;
			// Single quotes are doubled because the name is placed inside quoted SQL literals.
			string name = Session["Name"].ToString().Replace("'", "''");
			// The query runs once for each day cell rendered.
			string sql = "select * from Melvovex_StarCRM_Task where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_To='"+name+"' or Melvovex_StarCRM_From='"+name+"')";
			
			include.ADOHelper DbBase = new include.ADOHelper();
			//有數據的，直接寫入數據               
			System.Data.OleDb.OleDbDataReader MyDbDataReader = DbBase.ExecuteRead(sql);
			while(MyDbDataReader.Read())
			{
				// The start time is cut to its date, but the end time is not; a task ending at
				// 15:00 on day.Date still counts for that day.
				if(System.Convert.ToDateTime(MyDbDataReader["Melvovex_StarCRM_StartTime"]).Date<=day.Date && System.Convert.ToDateTime(MyDbDataReader["Melvovex_StarCRM_EndTime"])>=day.Date)
				{
					// Names of up to 15 characters are shown in full; a 20-character name is shown
					// as its first 13 characters followed by "...".
					if(MyDbDataReader["Melvovex_StarCRM_Name"].ToString().Length<16)
					{
						cell.Controls.Add(new LiteralControl("<br>"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_From"].ToString())+"→"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_TO"].ToString())+":"+"<a href=\"PlanEdit.aspx?id="+HttpUtility.UrlEncode(MyDbDataReader["Melvovex_StarCRM_ID"].ToString())+"&amp;mode=edit\" >"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_Name"].ToString())+"</a>"));
					}
					else
					{
						cell.Controls.Add(new LiteralControl("<br>"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_From"].ToString())+"→"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_TO"].ToString())+":"+"<a href=\"PlanEdit.aspx?id="+HttpUtility.UrlEncode(MyDbDataReader["Melvovex_StarCRM_ID"].ToString())+"&amp;mode=edit\" >"+HttpUtility.HtmlEncode(MyDbDataReader["Melvovex_StarCRM_Name"].ToString().Substring(0,13))+"...</a>"));
					}
				}
			}
			DbBase.Dispose();   
		}


		private void MonthSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			Calendar1.SelectedDate = Calendar1.VisibleDate = 
				new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), 
				Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
			
		}

		private void YearSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			Calendar1.SelectedDate = Calendar1.VisibleDate = 
				new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), 
				Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("PlanEdit.aspx?mode=add");
		}
		#endregion
	}
}
