/*
 * Shows one message the current user sent or received, marks it read on first viewing, and offers
 * new, reply and print actions. Without an id in the query string, Page_Load asks GetLast for the
 * newest message in the view named by Session["Status"] and Session["direct"]. That makes it
 * follow whatever list Inbox last showed. The id sits in the Melvovex_StarCRM_From label until
 * ReadData replaces it with the sender's name. On postback, the reply and print handlers read the
 * labels' encoded text back.
 */
namespace WebOCRM.Message
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

		

	public class Info : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_From;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_To;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_Email;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				this.ViewState["Melvovex_StarCRM_FromStr"]=this.Melvovex_StarCRM_From.Text;
				// Uses the same first-visit defaults as Inbox, and only when both session keys are
				// null.
				if (Session["Status"]==null&Session["direct"]==null)
				{
					
					Session["Status"]="act";
					Session["direct"]="to";
				}
				//获取消息ID号
				if (Request.QueryString["id"]==null|Request.QueryString["id"]=="")
				{
					// GetLast runs twice, once to test and once to use the result. A result of 0
					// means the view is empty, and Response.End then ends the response.
					if (GetLast(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString())>0)
					{
						this.Melvovex_StarCRM_From.Text=GetLast(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString()).ToString();
					}
					else
					{
						Response.End();
					}
				}
				else
				{
					// The label holds the id string for now; a non-numeric id makes
					// Convert.ToInt32 below throw FormatException.
					this.Melvovex_StarCRM_From.Text = Request.QueryString["id"] ;
				}
				ReadData(Convert.ToInt32(this.Melvovex_StarCRM_From.Text));   
			}
		}
		//读消息
		private void ReadData(int id)
		{
			// The id is an int, so it is joined into the text. Both ? placeholders take the
			// session user name, which limits the read to messages the user sent or received.
			string cmdText="select * from Melvovex_StarCRM_Message where Melvovex_StarCRM_Id=" + id + " and (Melvovex_StarCRM_To=? or Melvovex_StarCRM_From=?)";
			string uptext = "";
			System.Data.OleDb.OleDbDataReader myReader=null;
			ADOHelper ah = new ADOHelper();
			myReader = ah.ExecuteRead(cmdText, Session["Name"].ToString(), Session["Name"].ToString());
			// When no row matches, the labels keep their markup values and the From label still
			// shows the id.
			if (myReader.Read())
			{
				//Label 不编码它的文字
				this.Melvovex_StarCRM_From.Text = Server.HtmlEncode(myReader["Melvovex_StarCRM_From"].ToString());
				this.Melvovex_StarCRM_To.Text = Server.HtmlEncode(myReader["Melvovex_StarCRM_To"].ToString());
				this.Melvovex_StarCRM_Time.Text = Server.HtmlEncode(myReader["Melvovex_StarCRM_Time"].ToString());
				this.Melvovex_StarCRM_Email.Text = Server.HtmlEncode(myReader["Melvovex_StarCRM_Email"].ToString());
				this.Melvovex_StarCRM_Title.Text = Server.HtmlEncode(myReader["Melvovex_StarCRM_Title"].ToString());
				this.Melvovex_StarCRM_Info.Text = myReader["Melvovex_StarCRM_Info"].ToString();
				// Only the first read of an unread message sets IsChecked to "Y" and stamps the
				// read time.
				if (myReader["Melvovex_StarCRM_IsChecked"].ToString()=="N")
				{
					// The first helper is disposed before a second one runs the update.
					ah.Dispose();
					ADOHelper ah2 = new ADOHelper();
					uptext="update Melvovex_StarCRM_Message set Melvovex_StarCRM_IsChecked='Y',Melvovex_StarCRM_Readtime='" + System.DateTime.Now.ToString() + "' where Melvovex_StarCRM_Id=" +id+ "" ;                   
					ah2.ExecuteUpdate(uptext);
					ah2.Dispose();
				}
				else
				{
					ah.Dispose();
				}
			}
			else
			{
				myReader.Close();
				ah.Dispose();
			}
			
		}
		//获取用户消息列表的最后一个消息ID
		public static int GetLast(string name,string Status,string direct)
		{
			string cmdText="";
			if (direct=="to")
			{
				cmdText = "select top 1 Melvovex_StarCRM_Id from Melvovex_StarCRM_Message where Melvovex_StarCRM_To='" + SqlText(name) + "'  and Melvovex_StarCRM_Status='" + SqlText(Status) + "' order by Melvovex_StarCRM_Id desc";
			}
			else
			{
				cmdText = "select top 1 Melvovex_StarCRM_Id from Melvovex_StarCRM_Message where Melvovex_StarCRM_From='" + SqlText(name) + "'  and Melvovex_StarCRM_Status='" + SqlText(Status) + "' order by Melvovex_StarCRM_Id desc";
			}
			System.Data.OleDb.OleDbDataReader myReader=null;
			ADOHelper ah = new ADOHelper();
			
			myReader = ah.ExecuteRead(cmdText);
			int last = 0;
			if(myReader.Read())
			{
				last = Convert.ToInt32(myReader["Melvovex_StarCRM_Id"].ToString());
			}
			myReader.Close();
			ah.Dispose();
			return last;
			
		}

		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Starts a new message, so AddMsg takes its non-reply branch with no to value.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("addmsg.aspx?type=New");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// The labels hold HTML-encoded text, so it is decoded before URL encoding. For
			// example, "A&amp;B" becomes "A&B" and then "A%26B". AddMsg then puts the sender in
			// the recipient box and adds "Re: " to the title.
			Response.Redirect("addmsg.aspx?type=Re&from=" + Server.UrlEncode(Server.HtmlDecode(Melvovex_StarCRM_From.Text)) + "&title=" + Server.UrlEncode(Server.HtmlDecode(Melvovex_StarCRM_Title.Text)) + "");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Collects each non-empty field as a description/value row for the print page.
			System.Data.DataTable dt = new System.Data.DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if (Melvovex_StarCRM_From.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "发信人";
				dr[1] = Melvovex_StarCRM_From.Text;	
				dt.Rows.Add(dr);					
			}		
			if (Melvovex_StarCRM_To.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "收信人";
				dr[1] = Melvovex_StarCRM_To.Text;	
				dt.Rows.Add(dr);					
			}
			if (Melvovex_StarCRM_Time.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "发送时间";
				dr[1] = Melvovex_StarCRM_Time.Text;	
				dt.Rows.Add(dr);					
			}
			if (Melvovex_StarCRM_Title.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "消息标题";
				dr[1] = Melvovex_StarCRM_Title.Text;	
				dt.Rows.Add(dr);					
			}
			if (Melvovex_StarCRM_Email.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "外部邮箱";
				dr[1] = Melvovex_StarCRM_Email.Text;	
				dt.Rows.Add(dr);					
			}
			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "内容";
				// Only the body is encoded here, because the header labels already hold text that
				// ReadData encoded.
				dr[1] = Server.HtmlEncode(Melvovex_StarCRM_Info.Text);	
				dt.Rows.Add(dr);					
			}
			//把这些属性的值传到打印页面.
			this.Session["PrintInfo"] = dt;		
			// The table has to be in the session before the redirect, because the print page runs
			// as a separate request.
			Response.Redirect("../include/PrintInfo.aspx?title=在线消息");
		}
	}
}
