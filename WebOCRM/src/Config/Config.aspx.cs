/*
 * Shows and edits one company profile record. On first load the page copies the columns of the
 * first row of Melvovex_StarCRM_Company into the text boxes and the rich-text editor, and enables
 * the save button only when the session's RightCode passes the role check. On save, Button1_Click
 * passes every field's text to EditData, which repeats the role check, quotes each value through
 * SqlText and runs one UPDATE built by string concatenation. Status and error text go to the Msg
 * label, and ReadData and EditData each create and dispose their own ADOHelper.
 */
namespace WebOCRM.Config
{
	public class Config :	System.Web.UI.Page 	
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Director;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_BuildTime;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Phone;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Fax;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Address;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Postnum;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_URL;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Email;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Smtp;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_SmtpPassword;
		protected System.Web.UI.WebControls.Button Button1;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		/// <summary>
		/// Receives the success text, the refusal text, or the message of an exception caught in
		/// ReadData.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label3;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Loads only on the first request, because Page_Load runs before Button1_Click on
			// postback and would otherwise overwrite the posted edits with the stored values.
			if(!IsPostBack)
			{
				ReadData();				
				//设置只有系统管理员能操作本模块
                Button1.Enabled=false;
                if(include.GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员") )
                {
                    Button1.Enabled = true;
                }
					
				}
			}

		private void ReadData()
		{
			string strSQL="";
			

			// Reads at most one row, so the loop below runs once or not at all, and an empty table
			// leaves the form blank.
			strSQL="select top 1 * from  [Melvovex_StarCRM_Company] ";
				
			try
			{
				include.ADOHelper DB = new include.ADOHelper();
				System.Data.OleDb.OleDbDataReader dr=DB.ExecuteRead(strSQL);
				
				while(dr.Read() )
				{
					this.Melvovex_StarCRM_Name.Text = dr["Melvovex_StarCRM_Name"].ToString();
					this.Melvovex_StarCRM_Director.Text = dr["Melvovex_StarCRM_Director"].ToString();
					this.Melvovex_StarCRM_BuildTime.Text = dr["Melvovex_StarCRM_BuildTime"].ToString();
					this.Melvovex_StarCRM_Phone.Text = dr["Melvovex_StarCRM_Phone"].ToString();
					this.Melvovex_StarCRM_Fax.Text = dr["Melvovex_StarCRM_Fax"].ToString();
					this.Melvovex_StarCRM_Address.Text = dr["Melvovex_StarCRM_Address"].ToString();
					this.Melvovex_StarCRM_Postnum.Text = dr["Melvovex_StarCRM_Postnum"].ToString();
					this.Melvovex_StarCRM_URL.Text = dr["Melvovex_StarCRM_URL"].ToString();
					this.Melvovex_StarCRM_Linkman.Text = dr["Melvovex_StarCRM_Linkman"].ToString();
                    this.Melvovex_StarCRM_Email.Text = dr["Melvovex_StarCRM_Email"].ToString(); 
                    this.Melvovex_StarCRM_Info.Text = dr["Melvovex_StarCRM_Info"].ToString();        
                    this.Melvovex_StarCRM_Smtp.Text = dr["Melvovex_StarCRM_Smtp"].ToString();
                    this.Melvovex_StarCRM_SmtpPassword.Text = dr["Melvovex_StarCRM_SmtpPassword"].ToString();					                                                                        
				}
				dr.Close();
				DB.Dispose();
			}
			catch(System.Exception exc)
			{
				// A failed connection, read or column lookup shows the exception message instead
				// of throwing, and the fields keep whatever was filled before the failure.
				this.Msg.Text = exc.Message;
			}
			
		}
		/// <summary>
		/// 修改一条记录
		/// </summary>
		private void EditData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_Director,string Melvovex_StarCRM_BuildTime,string Melvovex_StarCRM_Phone,string Melvovex_StarCRM_Fax,string Melvovex_StarCRM_Address,string Melvovex_StarCRM_Postnum,string Melvovex_StarCRM_URL,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Email,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Smtp,string Melvovex_StarCRM_SmtpPassword)
		{
			// Repeats the page-load role check at the point of writing, so the update depends on
			// the session right and not only on the button's enabled state.
			if(!include.GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员") )
			{
				Msg.Text="无权修改该记录";
				return;
			}
			include.ADOHelper DB=new include.ADOHelper ();
			string strSQL;
			
			// With no WHERE clause, the UPDATE sets these columns on every row of the table,
			// matching ReadData's single-row view. Each value sits inside single quotes after
			// SqlText doubles any quote it contains.
			strSQL="update Melvovex_StarCRM_Company set " 
                + " Melvovex_StarCRM_Name='"+SqlText(Melvovex_StarCRM_Name)+"'," 
                + " Melvovex_StarCRM_Director='"+SqlText(Melvovex_StarCRM_Director)+"'," 
                + " Melvovex_StarCRM_BuildTime='"+SqlText(Melvovex_StarCRM_BuildTime)+"'," 
                + " Melvovex_StarCRM_Phone='"+SqlText(Melvovex_StarCRM_Phone)+"'," 
                + " Melvovex_StarCRM_Fax='"+SqlText(Melvovex_StarCRM_Fax)+"'," 
                + " Melvovex_StarCRM_Address='"+SqlText(Melvovex_StarCRM_Address)+"'," 
                + " Melvovex_StarCRM_Postnum='"+SqlText(Melvovex_StarCRM_Postnum)+"'," 
                + " Melvovex_StarCRM_URL='"+SqlText(Melvovex_StarCRM_URL)+"'," 
                + " Melvovex_StarCRM_Linkman='"+SqlText(Melvovex_StarCRM_Linkman)+"'," 
                + " Melvovex_StarCRM_Email='"+SqlText(Melvovex_StarCRM_Email)+"'," 
                + " Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',"
                + " Melvovex_StarCRM_Smtp='" + SqlText(Melvovex_StarCRM_Smtp) + "',"
                + " Melvovex_StarCRM_SmtpPassword='" + SqlText(Melvovex_StarCRM_SmtpPassword) + "'";
			// Success is reported only after ExecuteUpdate returns. An exception from it leaves
			// the click handler uncaught, because nothing here catches it.
			DB.ExecuteUpdate(strSQL);
			DB.Dispose();
			Msg.Text="已成功修改记录";
			                                                                                                                            				

		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Null becomes an empty string, so the column is set to '' instead of an exception
			// being raised by Replace.
			if(value==null)
			{
				return "";
			}
			// Doubling quotes keeps the value inside its SQL literal: O'Brien becomes O''Brien,
			// which the database stores as O'Brien.
			return value.Replace("'","''");
		}

			#region Web 窗体设计器生成的代码
			/// <summary>
			/// InitializeComponent attaches the Load and Click handlers during Init, before the
			/// Load event fires, and without it Page_Load and Button1_Click would never run.
			/// </summary>
			override protected void OnInit(System.EventArgs e)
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
				this.Load += new System.EventHandler(this.Page_Load);

			}
			#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The argument order, not the names, decides which column each value lands in, so it
			// must match EditData's parameter list.
			EditData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Director.Text,Melvovex_StarCRM_BuildTime.Text,Melvovex_StarCRM_Phone.Text,Melvovex_StarCRM_Fax.Text,Melvovex_StarCRM_Address.Text,Melvovex_StarCRM_Postnum.Text,Melvovex_StarCRM_URL.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Email.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Smtp.Text,Melvovex_StarCRM_SmtpPassword.Text);
		}
	}
}
