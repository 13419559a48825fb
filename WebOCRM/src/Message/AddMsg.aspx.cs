/*
 * Lets a signed-in user write an internal message, either new or as a reply, store it in the
 * message table and optionally copy it to an outside email address. Page_Load fills in the sender
 * from Session["Name"] on the first request only. It also prefills the recipient and title from
 * the query string. On send, ValidateCustom must pass before Button2_Click gathers the form values
 * and PostMsg inserts the row. Mail is tried only after that insert, so a mail failure leaves the
 * stored message and its success text in place.
 */
namespace WebOCRM.Message
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;
	using System.Web.Mail;
	using System.Collections;

		

	public class AddMsg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Label Melvovex_StarCRM_From;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Email;
		protected System.Web.UI.WebControls.DropDownList Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.Label Msg1;
		protected System.Web.UI.WebControls.Label Label5;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Prefilling only on the first request keeps a postback from overwriting what the user
			// typed.
			if (!IsPostBack)
			{
				// A reply link passes the original sender as from and the old title as title,
				// while a new message passes the recipient as to.
				if (Request.QueryString["type"]=="Re")
				{
					Button2.Text = "回复消息";
					// Session["Name"] must already hold the user name, because ToString on an
					// absent entry throws.
					Melvovex_StarCRM_From.Text = Session["Name"].ToString();
					this.Melvovex_StarCRM_Employee.Text = Request.QueryString["from"];
					// Replying to "Plan" gives "Re: Plan", and replying to that gives "Re: Re:
					// Plan", since an existing prefix is not stripped.
					this.Melvovex_StarCRM_Title.Text = "Re: " + Request.QueryString["title"];
				}
				else
				{
					Button2.Text = "写新消息";
					Melvovex_StarCRM_From.Text = Session["Name"].ToString();
					this.Melvovex_StarCRM_Employee.Text = Request.QueryString["to"];
					// When to is missing, QueryString returns null, which is not equal to
					// string.Empty, so Button3 is hidden then too; it stays visible only for an
					// explicit empty to=.
					if (Request.QueryString["to"]!=string.Empty)
					{
						this.Button3.Visible=false;
					}
				}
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The send handler runs validation first, then the database insert, then the optional
		/// outside email.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			//进行页面数据验证
			if (!ValidateCustom()) return;
			string Melvovex_StarCRM_From = this.Melvovex_StarCRM_From.Text;
			string Melvovex_StarCRM_Employee = this.Melvovex_StarCRM_Employee.Text;
			string Melvovex_StarCRM_Title = this.Melvovex_StarCRM_Title.Text;
			// The time is stored as text in the server's current culture format, not as a date
			// value.
			string Melvovex_StarCRM_Time=System.DateTime.Now.ToString();
			// New messages start unread ("N") and active ("act"). Info later sets the read flag,
			// and DelMsg sets the status to "del".
			string Melvovex_StarCRM_IsChecked="N";
			// The display text of the chosen type is stored, not the option's value.
			string Melvovex_StarCRM_Type = this.Melvovex_StarCRM_Type.SelectedItem.Text;
			string Melvovex_StarCRM_Status = "act";
			string Melvovex_StarCRM_Email = this.Melvovex_StarCRM_Email.Text;
			string Melvovex_StarCRM_Info = this.Melvovex_StarCRM_Info.Text;
			
			PostMsg(Melvovex_StarCRM_From,Melvovex_StarCRM_Employee,Melvovex_StarCRM_Title,Melvovex_StarCRM_Time,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Type,Melvovex_StarCRM_Status,Melvovex_StarCRM_Email,Melvovex_StarCRM_Info);
			// Mail is tried only when an outside address was typed.
			if (this.Melvovex_StarCRM_Email.Text!="")
			{
				System.Web.Mail.MailMessage mail = new MailMessage();
				mail.To=this.Melvovex_StarCRM_Email.Text;
				mail.From= "crm@mail.example";    
				mail.Subject= this.Melvovex_StarCRM_Title.Text;
				mail.BodyFormat= System.Web.Mail.MailFormat.Text;
				mail.Body= this.Melvovex_StarCRM_Info.Text; 
				// The SMTP host comes from the SmtpServer application setting. It is assigned on
				// the static SmtpMail, so it applies to the whole process.
				System.Web.Mail.SmtpMail.SmtpServer= System.Configuration.ConfigurationSettings.AppSettings["SmtpServer"];
				try
				{
					SmtpMail.Send(mail);
				}
				catch(Exception ex)
				{
					// A send failure is shown in Msg1 with the exception text and is not rethrown,
					// so Msg still reports the internal send as done.
					Msg1.Text = "外部Email发送失败！"+ ex.Message;		
				}	
			}
		}

		/// <summary>
		/// Builds one INSERT with every value wrapped in single quotes after SqlText, runs it
		/// through ADOHelper.ExecuteUpdate, then reports success in Msg.
		/// </summary>
		private void PostMsg(string Melvovex_StarCRM_From, string Melvovex_StarCRM_Employee, string Melvovex_StarCRM_Title, string Melvovex_StarCRM_Time, string Melvovex_StarCRM_IsChecked, string Melvovex_StarCRM_Type, string Melvovex_StarCRM_Status, string Melvovex_StarCRM_Email, string Melvovex_StarCRM_Info)
		{
			// The column list order must match the VALUES order; the recipient goes into the To
			// column.
			string cmdText = "INSERT INTO Melvovex_StarCRM_Message "
				+ "(Melvovex_StarCRM_From,Melvovex_StarCRM_To,Melvovex_StarCRM_Title,Melvovex_StarCRM_Time,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_Type,Melvovex_StarCRM_Status,Melvovex_StarCRM_Email,Melvovex_StarCRM_Info)"
				+ "\tVALUES ('" + SqlText(Melvovex_StarCRM_From) + "','" + SqlText(Melvovex_StarCRM_Employee) + "','" + SqlText(Melvovex_StarCRM_Title) + "','" + SqlText(Melvovex_StarCRM_Time) + "','" + SqlText(Melvovex_StarCRM_IsChecked) + "','" + SqlText(Melvovex_StarCRM_Type) + "','" + SqlText(Melvovex_StarCRM_Status) + "','" + SqlText(Melvovex_StarCRM_Email) + "','" + SqlText(Melvovex_StarCRM_Info) + "') ";
			ADOHelper ah = new ADOHelper();
			ah.ExecuteUpdate(cmdText);
			Msg.Text = "内部信息发送成功！";
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted literal, for example
		/// O'Neil becomes O''Neil. Null returns null, which string concatenation then treats as
		/// empty.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Goes to the message view page without saving anything.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Info.aspx");
		}
		//页面验证函数
		private bool ValidateCustom()
		{
			// Both the recipient and the title must be non-empty. Any row in the table returned by
			// Validator.ValidateList counts as a failure and is shown in DGValidate.
			ArrayList a_Info = new ArrayList();
			a_Info.Add(new ValidateInfo("发送对象", this.Melvovex_StarCRM_Employee.Text, CheckType.IsNotEmpty));
			a_Info.Add(new ValidateInfo("标题", this.Melvovex_StarCRM_Title.Text, CheckType.IsNotEmpty));
			DataTable v_Info = Validator.ValidateList(a_Info);
			if (v_Info.Rows.Count > 0)
			{
				DGValidate.DataSource = v_Info.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible = true;
				return false;
			}
			else
			{
				// Hides the error grid again once a later submission passes.
				DGValidate.Visible = false;
			}
			return true;
		}
	}
}
