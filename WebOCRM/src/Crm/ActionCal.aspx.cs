/*
 * Shows action rows on a month calendar, with month and year drop-downs to jump to a month and
 * buttons back to the Action list. As each day cell renders, Calendar1_DayRender queries the rows
 * the user may see. It adds an ActionEdit.aspx link for every row whose date range covers that
 * day. Session RoleCode and RightCode decide which rows are queried.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebOCRM.include;

namespace WebOCRM.Crm
{
	/// <summary>
	/// ActionCal 的摘要说明。
	/// </summary>
	public class ActionCal : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList MonthSelect;
		protected System.Web.UI.WebControls.DropDownList YearSelect;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Button Button2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The drop-downs are filled only on first load; postbacks keep their items and
			// selection through view state.
			if (!IsPostBack)
			{
				FillCalendarChoices();	
			}
		
		}

		#region Web 窗体设计器生成的代码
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
			this.MonthSelect.SelectedIndexChanged += new System.EventHandler(this.MonthSelect_SelectedIndexChanged);
			this.YearSelect.SelectedIndexChanged += new System.EventHandler(this.YearSelect_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
			this.Button2.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Handles both Button1 and Button2, each going back to Action.aspx.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Action.aspx");
		}

		private void FillCalendarChoices()
		{
			//注意，此处要使用 DateTime.Today，而不能使用 DateTime.Now
			//因为 DateTime.Now 返回的是系统时间，其中包含了时和分信息
			//而 Calendar 控件用到的时间都为日期，而不包含时间信息
			//若此处使用了 Now ，在判断相等条件是无法得到预期结果
			//使用 Today 属性返回的是当前日期的头时间，即时间部分都置为 0
			DateTime day = new DateTime(DateTime.Today.Year,1,1);
			// Adds twelve items for January to December of this year. Each item's text is the
			// month name in the current culture, and its value is the month number 1 to 12.
			for(int i = 0; i < 12;i++)
			{
				ListItem li = new ListItem(day.ToString("MMMM"),day.Month.ToString());
				MonthSelect.Items.Add(li);
				day = day.AddMonths(1);			
			}
			// Years run from 1949 up to 2020 or the current year, whichever is later, so the
			// current year always exists for the lookup below.
			for(int i=1949;i<=Math.Max(2020,DateTime.Now.Year);i++)
			{
				YearSelect.Items.Add(i.ToString());
			}
			
			// Preselects today's month and year.
			MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
			YearSelect.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
		}

		private static string SqlText(string s)
		{
			return s==null?null:s.Replace("'","''");
		}

		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay cday = e.Day;
			TableCell cell = e.Cell;
			string sqlStr="";
			// A 管理员 sees the whole Department and other users see only rows under their own Name.
			// The 系统管理员 right replaces either query with all non-deleted rows.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{sqlStr="select * from Melvovex_StarCRM_Action where Melvovex_StarCRM_Department='" + SqlText(Session["Department"].ToString()) + "' and  DeleteFlag='N'";}
			else
			{sqlStr="select * from Melvovex_StarCRM_Action where Melvovex_StarCRM_Name='" + SqlText(Session["Name"].ToString()) + "' and DeleteFlag='N'";}
			if (GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{sqlStr="select * from Melvovex_StarCRM_Action where DeleteFlag='N'";}
			// This runs once per rendered day cell, so one month view issues one query per cell.
			include.ADOHelper helper = new include.ADOHelper();
			OleDbDataReader dr =  helper.ExecuteRead(sqlStr);
			try
			{
				while (dr.Read())
				{
					// FromTime is cut to its date, while ToTime is compared as stored against
					// midnight of the day. A range ending at any time on a day therefore still
					// covers that day.
					if(Convert.ToDateTime(dr["Melvovex_StarCRM_FromTime"]).Date <= cday.Date && Convert.ToDateTime(dr["Melvovex_StarCRM_ToTime"])>= cday.Date)
					{
						// Titles under 16 characters are shown whole; longer ones show their first
						// 13 characters plus "...", e.g. a 20-character title. A 管理员 also sees the
						// owner's name before the title.
						if(dr["Melvovex_StarCRM_Title"].ToString().Length < 16)
						{
							if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id=" + dr["Melvovex_StarCRM_ID"]+ "&mode=edit >" +HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Name"].ToString())+":" +HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Title"].ToString()) +"</a>"));}
							else
							{cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id=" + dr["Melvovex_StarCRM_ID"]+ "&mode=edit >" + HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Title"].ToString()) + "</a>"));}
						}
						else
						{
							if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id=" + dr["Melvovex_StarCRM_ID"]+ "&mode=edit >" + HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Name"].ToString())+":" + HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Title"].ToString().Substring(0,13))+ "...</a>"));}
							else
							{cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id=" + dr["Melvovex_StarCRM_ID"]+ "&mode=edit >" + HttpUtility.HtmlEncode(dr["Melvovex_StarCRM_Title"].ToString().Substring(0,13)) + "...</a>"));}
						}
					}
				}
			}
			finally
			{
				// Closes the reader and disposes the helper even if a date conversion throws.
				dr.Close();
				helper.Dispose();
			}
		}

		private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Moves the calendar to the 1st of the chosen month and selects that day. Both
			// drop-down handlers do the same, so changing either one updates the view.
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value) ,Convert.ToInt32(MonthSelect.SelectedItem.Value),1);
		}

		private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value) ,Convert.ToInt32(MonthSelect.SelectedItem.Value),1);
		}
	}
}
