/*
 * Edits one row of the Melvovex_StarCRM_Service table. On the first request the page either fills
 * a blank form for "mode=add" or loads the row named by the "id" query value through ReadData. It
 * turns off saving and copying unless the session user's Name matches the stored name. BtSubmit
 * runs ValidateCustom and then calls AddData or EditData; Btcopy inserts the current form as a new
 * row; BtPrint puts the non-empty fields into Session for a print page. Session must already hold
 * Css, Name, Department and RoleCode before the first request.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include; 

namespace WebOCRM.Crm
{
	/// <summary>
	/// ServiceEdit 的摘要说明。
	/// </summary>
	public class ServiceEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key that ReadData copies from the database; in edit mode EditData
		/// parses it with Convert.ToInt32, so it has to contain the integer loaded there.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_CoName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Way;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Rate;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_FromTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ToTime;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Money;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		/// <summary>
		/// Stored as "Y" when checked and "N" otherwise, both on insert and on update; ReadData
		/// maps only an exact "Y" back to checked.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// Rich-text editor for the record content; its design-mode stylesheet is taken from
		/// Session["Css"] on the first load.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.ImageButton ImageClient;
		protected System.Web.UI.WebControls.ImageButton ImageLinkman;
		protected System.Web.UI.WebControls.ImageButton ImageProject;
		/// <summary>
		/// Chooses the print target in BtPrint_Click: index 0 goes to PrintInfo.aspx, and any other
		/// index goes to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Shows the failure rows returned by Validator.ValidateList; ValidateCustom hides it again
		/// once the input passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;	


		/// <summary>
		/// Does all setup only on the first request; on postbacks the controls keep their posted
		/// and view-state values, so user edits are not overwritten by a reload.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Session["Css"].ToString() throws when the key is absent, so the page relies on a
				// session that has already been set up.
				Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
				// Only the exact string "add" selects add mode; a missing or different mode value
				// falls through to the edit branch.
				if(Request.QueryString["mode"] == "add") 
				{
					BtSubmit.Text ="添加记录";
					BtPrint.Enabled = false;
					Btcopy.Enabled = false;
					Melvovex_StarCRM_Name.ReadOnly = true;
					// The author name comes from the session and cannot be edited, so a record
					// created here later passes the owner check in the edit branch for the same
					// user.
					Melvovex_StarCRM_Name.Text = Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text = Session["Department"].ToString();
					Melvovex_StarCRM_Rate.Text = "0%";
					Melvovex_StarCRM_Prior.Text = "一般";
					// The creation time is stored as text in the server's current culture format,
					// for example the result of DateTime.Now.ToString() at the moment of loading.
					Melvovex_StarCRM_Time.Text = DateTime.Now.ToString();
					// Users whose RoleCode GlobalWebData.IsIn matches against the read-only role
					// get a disabled submit button; AddData repeats the same check on the server
					// side.
					BtSubmit.Enabled = !GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				} 
				else 
				{
					BtSubmit.Text ="修改记录";
					Melvovex_StarCRM_Name.ReadOnly = true;
					Panel3.Visible = true;
					// A missing id yields null, which is not equal to "", so ReadData still runs;
					// its TryParse then turns the value into 0.
					if(Request.QueryString["id"] != "")	ReadData();
					// Owner check: only the user whose session Name equals the loaded Name may
					// save or copy. When no row was found, the Name box stays blank, so a
					// non-blank session name disables both buttons.
					if(Session["Name"].ToString()!=Melvovex_StarCRM_Name.Text)
					{	
						BtSubmit.Enabled = false;
						Btcopy.Enabled = false;
					}
					else
					{
						BtSubmit.Enabled = true;
						Btcopy.Enabled = true;
					}
				}
				// Each shortcut button is shown only when its field has text, because its handler
				// builds the redirect target from that text.
				ImageButton1.Visible = Melvovex_StarCRM_Time.Text!=""?true:false;
				Imagebutton2.Visible = Melvovex_StarCRM_FromTime.Text!=""?true:false;
				Imagebutton3.Visible = Melvovex_StarCRM_ToTime.Text!=""?true:false;
				ImageClient.Visible = Melvovex_StarCRM_Client.Text!=""?true:false;
				ImageLinkman.Visible = Melvovex_StarCRM_Linkman.Text!=""?true:false;
				ImageProject.Visible = Melvovex_StarCRM_Project.Text!=""?true:false;
		
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load and the click handlers here, before the Load
		/// event fires; without it none of the handlers would run.
		/// </summary>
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.ImageClient.Click += new System.Web.UI.ImageClickEventHandler(this.ImageClient_Click);
			this.ImageLinkman.Click += new System.Web.UI.ImageClickEventHandler(this.ImageLinkman_Click);
			this.ImageProject.Click += new System.Web.UI.ImageClickEventHandler(this.ImageProject_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Validation runs first, so AddData and EditData never see input that ValidateCustom
		/// rejected. The mode is read again from the query string, which stays the same across
		/// postbacks to the same URL.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			if(Request.QueryString["mode"] == "add") 
			{
				AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Way.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,(Melvovex_StarCRM_Money.Text==""?0.0:Convert.ToDouble(Melvovex_StarCRM_Money.Text)),Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Client.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
			}  
			else 
			{
				// The record key is taken from the Id box that ReadData filled, not from the query
				// string.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Way.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,(Melvovex_StarCRM_Money.Text==""?0.0:Convert.ToDouble(Melvovex_StarCRM_Money.Text)),Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Client.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
			}
		}
		/// <summary>
		/// Builds a two-column label/value table that contains only the fields holding text, in a
		/// fixed order. For example, if only the Id and Title boxes hold text, the table gets
		/// exactly two rows, the Id row first.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt = new DataTable();
			// Column 0 holds the display label and column 1 holds the field value; each row below
			// writes dr[0] and dr[1] in that layout.
			dt.Columns.Add(new DataColumn("描述",typeof(System.String)));
			dt.Columns.Add(new DataColumn("对应值",typeof(System.String)));
			DataRow dr;
			if(Melvovex_StarCRM_Id.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="编号";dr[1]=Melvovex_StarCRM_Id.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Name.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="员工姓名";dr[1]=Melvovex_StarCRM_Name.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Time.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="填写日期";dr[1]=Melvovex_StarCRM_Time.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_CoName.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="配合人员";dr[1]=Melvovex_StarCRM_CoName.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Title.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="问题简述";dr[1]=Melvovex_StarCRM_Title.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Way.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="问题及解决方法";dr[1]=Melvovex_StarCRM_Way.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Type.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="行动类型";dr[1]=Melvovex_StarCRM_Type.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_FromTime.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="开始时间";dr[1]=Melvovex_StarCRM_FromTime.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_ToTime.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="结束时间";dr[1]=Melvovex_StarCRM_ToTime.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Rate.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="完成率";dr[1]=Melvovex_StarCRM_Rate.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Prior.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="重要性";dr[1]=Melvovex_StarCRM_Prior.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Money.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="费用";dr[1]=Melvovex_StarCRM_Money.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Client.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="涉及客户";dr[1]=Melvovex_StarCRM_Client.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Linkman.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="涉及联系人";dr[1]=Melvovex_StarCRM_Linkman.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Project.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="相关项目";dr[1]=Melvovex_StarCRM_Project.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Department.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="所在部门";dr[1]=Melvovex_StarCRM_Department.Text;dt.Rows.Add(dr);
			}
			if(Melvovex_StarCRM_Info.Text!="") 
			{
				dr = dt.NewRow(); dr[0]="内容";dr[1]=Melvovex_StarCRM_Info.Text;dt.Rows.Add(dr);
			}
			// The print pages receive the data only through Session, so PrintInfo and title must
			// be set before the redirect. Both values stay in the session afterwards.
			Session["PrintInfo"]=dt;
			Session["title"]="客户服务记录";
			if (PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ServiceCal.aspx");
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Service.aspx");//返回			
		}
		/// <summary>
		/// Flips the panel on each click; the new visibility is kept in view state, so the next
		/// click flips it back.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}
		/// <summary>
		/// Panel3 starts visible in edit mode, as set in Page_Load, so the first click in edit mode
		/// hides it.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible;
		}
		/// <summary>
		/// Copies the row whose key matches the "id" query value into the form controls. If an
		/// exception occurs, its message is shown in Msg, and whatever fields were already set stay
		/// filled.
		/// </summary>
		private void ReadData()
		{//获得记录链接string
			string id = Request.QueryString["id"];
			int idValue;
			// If parsing fails, idValue stays 0; for example "abc" gives 0, so the query looks for
			// key 0.
			int.TryParse(id, out idValue);
			// Only the int idValue is concatenated into the SQL text, so the query can hold
			// nothing but its decimal digits.
			string sqlReadDate = "select * from  [Melvovex_StarCRM_Service] where  Melvovex_StarCRM_Id="+idValue;		
			try
			{	
				ADOHelper myado = new ADOHelper();
				System.Data.OleDb.OleDbDataReader myread = myado.ExecuteRead(sqlReadDate);
				// Each row that is read overwrites the controls, so if several rows matched, the
				// last one would be shown; if none matched, the fields keep their first-load
				// state.
				while(myread.Read()) 
				{//用while循环显示myado的属性变量值
				
						Melvovex_StarCRM_Id.Text = myread["Melvovex_StarCRM_Id"].ToString();
						Melvovex_StarCRM_Name.Text = myread["Melvovex_StarCRM_Name"].ToString();
						Melvovex_StarCRM_Title.Text = myread["Melvovex_StarCRM_Title"].ToString();
						Melvovex_StarCRM_Time.Text = myread["Melvovex_StarCRM_Time"].ToString();
						Melvovex_StarCRM_CoName.Text = myread["Melvovex_StarCRM_CoName"].ToString();
						Melvovex_StarCRM_Type.Text = myread["Melvovex_StarCRM_Type"].ToString();
						Melvovex_StarCRM_Way.Text = myread["Melvovex_StarCRM_Way"].ToString();
						Melvovex_StarCRM_Rate.Text = myread["Melvovex_StarCRM_Rate"].ToString();
						Melvovex_StarCRM_Money.Text = myread["Melvovex_StarCRM_Money"].ToString();
						Melvovex_StarCRM_FromTime.Text = myread["Melvovex_StarCRM_FromTime"].ToString();
						Melvovex_StarCRM_Prior.Text = myread["Melvovex_StarCRM_Prior"].ToString();
						Melvovex_StarCRM_ToTime.Text = myread["Melvovex_StarCRM_ToTime"].ToString();
						Melvovex_StarCRM_Client.Text = myread["Melvovex_StarCRM_Client"].ToString();
						Melvovex_StarCRM_Linkman.Text = myread["Melvovex_StarCRM_Linkman"].ToString();
						Melvovex_StarCRM_Project.Text = myread["Melvovex_StarCRM_Project"].ToString();
						Melvovex_StarCRM_Department.Text = myread["Melvovex_StarCRM_Department"].ToString();
						Melvovex_StarCRM_Info.Text = myread["Melvovex_StarCRM_Info"].ToString();
						// Only the exact text "Y" checks the box; any other value, including a
						// database null that ToString turns into "", leaves it unchecked.
						if("Y" == myread["DeleteFlag"].ToString())
						{
							DeleteFlag.Checked = true;
						}
						else
						{
							DeleteFlag.Checked = false;
						}
						if("Y" == myread["Melvovex_StarCRM_IsPublic"].ToString())
						{
							Melvovex_StarCRM_IsPublic.Checked = true;
						}
						else
						{
							Melvovex_StarCRM_IsPublic.Checked = false;
						}
				}
				// The reader is closed before the helper is disposed, so that the connection the
				// reader was opened on is released in that order.
				myread.Close();
				myado.Dispose();
			}
			catch (Exception E)
			{
				Msg.Text=E.Message;
			} 
	
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL string literal; for
		/// example "O'Neil" becomes "O''Neil". A null input is returned as null, which string
		/// concatenation treats as empty.
		/// </summary>
		private static string SqlText(string text)
		{
			return text==null?text:text.Replace("'","''");
		}

		/// <summary>
		/// Stops with a message for read-only roles, even though the button state already depends
		/// on this. Then it builds one INSERT that quotes and escapes every text value and leaves
		/// Money unquoted as a number.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Name,string Melvovex_StarCRM_CoName,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Way,string Melvovex_StarCRM_Rate,string Melvovex_StarCRM_FromTime,string Melvovex_StarCRM_ToTime,double Melvovex_StarCRM_Money,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_Client,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Project,string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
			{
				Msg.Text="只读用户不能添加记录";
				return;
			}
			ADOHelper myado = new ADOHelper();
			String cmdText;//书写链接语句的变量cmdText			
			cmdText = "insert into Melvovex_StarCRM_Service(Melvovex_StarCRM_Name,Melvovex_StarCRM_CoName,Melvovex_StarCRM_Title,Melvovex_StarCRM_Time,"
				+"Melvovex_StarCRM_Type,Melvovex_StarCRM_Way,Melvovex_StarCRM_Rate,Melvovex_StarCRM_FromTime,Melvovex_StarCRM_ToTime,"
				+	"Melvovex_StarCRM_Money,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Client,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Project,"				
				+"Melvovex_StarCRM_Department,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"
			+SqlText(Melvovex_StarCRM_Name)+"','"+SqlText(Melvovex_StarCRM_CoName)+"','"+SqlText(Melvovex_StarCRM_Title)+"','"+SqlText(Melvovex_StarCRM_Time)+"','"+SqlText(Melvovex_StarCRM_Type)+"','"+SqlText(Melvovex_StarCRM_Way)+"','"+SqlText(Melvovex_StarCRM_Rate)+"','"+SqlText(Melvovex_StarCRM_FromTime)+"','"+SqlText(Melvovex_StarCRM_ToTime)+"',"+Melvovex_StarCRM_Money+",'"+SqlText(Melvovex_StarCRM_Prior)+"','"+SqlText(Melvovex_StarCRM_Client)+"','"+SqlText(Melvovex_StarCRM_Linkman)+"','"+SqlText(Melvovex_StarCRM_Project)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(DeleteFlag)+"')";//SQL链接语句			
			// The page does not redirect after the insert, so the form keeps its values and
			// clicking again inserts another row.
			myado.ExecuteUpdate(cmdText);
			myado.Dispose();
			Msg.Text="已成功添加记录";
			
		}   

		/// <summary>
		/// Rewrites every column of the row. The WHERE clause matches both the key and the session
		/// user's Name, so rows whose stored Name belongs to another user are not changed even if
		/// the Id box holds their key.
		/// </summary>
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name,string Melvovex_StarCRM_CoName,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Way,string Melvovex_StarCRM_Rate,string Melvovex_StarCRM_FromTime,string Melvovex_StarCRM_ToTime,double Melvovex_StarCRM_Money,string Melvovex_StarCRM_Prior,string Melvovex_StarCRM_Client,string Melvovex_StarCRM_Linkman,string Melvovex_StarCRM_Project,string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			ADOHelper myado = new ADOHelper();
			String cmdText;//书写链接语句的变量cmdText				
			cmdText = "update Melvovex_StarCRM_Service set Melvovex_StarCRM_Name='"+SqlText(Melvovex_StarCRM_Name)+"',Melvovex_StarCRM_CoName='"+SqlText(Melvovex_StarCRM_CoName)+"',Melvovex_StarCRM_Title='"
				+SqlText(Melvovex_StarCRM_Title)+"',Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_Type='"+SqlText(Melvovex_StarCRM_Type)
				+"',Melvovex_StarCRM_Way='"+SqlText(Melvovex_StarCRM_Way)+"',Melvovex_StarCRM_FromTime='"+SqlText(Melvovex_StarCRM_FromTime)+"',Melvovex_StarCRM_ToTime='"
				+SqlText(Melvovex_StarCRM_ToTime)+"',Melvovex_StarCRM_Rate='"+SqlText(Melvovex_StarCRM_Rate)+"',"
				+"Melvovex_StarCRM_Money="+Melvovex_StarCRM_Money+",Melvovex_StarCRM_Prior='"+SqlText(Melvovex_StarCRM_Prior)+"',"
				+"Melvovex_StarCRM_Client='"+SqlText(Melvovex_StarCRM_Client)+"',Melvovex_StarCRM_Linkman='"+SqlText(Melvovex_StarCRM_Linkman)+"',"
				+"Melvovex_StarCRM_Project='"+SqlText(Melvovex_StarCRM_Project)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"',"
				+"Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"'"
				+" where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+" and Melvovex_StarCRM_Name='"+SqlText(Session["Name"].ToString())+"'";//SQL链接语句			
			myado.ExecuteUpdate(cmdText);
			myado.Dispose();
			Msg.Text="已成功修改记录";	
		}
		/// <summary>
		/// Runs five checks: Name and Title must not be empty, FromTime and ToTime must be dates,
		/// and Money must be a decimal. It returns true only when Validator.ValidateList returns a
		/// table with no rows, and otherwise binds those rows to DGValidate.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList alCustom =new ArrayList();
			alCustom.Add(new ValidateInfo("员工姓名",Melvovex_StarCRM_Name.Text,CheckType.IsNotEmpty));
			alCustom.Add(new ValidateInfo("开始时间",Melvovex_StarCRM_FromTime.Text,CheckType.IsDate));
			alCustom.Add(new ValidateInfo("结束时间",Melvovex_StarCRM_ToTime.Text,CheckType.IsDate));
			alCustom.Add(new ValidateInfo("问题简述",Melvovex_StarCRM_Title.Text,CheckType.IsNotEmpty));
			alCustom.Add(new ValidateInfo("费用",Melvovex_StarCRM_Money.Text,CheckType.IsDecimal));
			DataTable dtInfo =Validator.ValidateList(alCustom);
			if(dtInfo.Rows.Count >0)
			{
				DGValidate.DataSource =dtInfo.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible =true;
				return false;
			}
			else
			{ 
				DGValidate.Visible =false;
				return true;
			}
		}
		/// <summary>
		/// Saves a copy of the current form as a new row through AddData; the stored row stays
		/// unchanged, and any edits made on the form go into the copy.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			// Ownership is checked against the stored row, not against the form, so it is the
			// stored Name that must equal the session Name. A missing row or a different owner
			// stops the copy with a message.
			DataRow stored = GlobalWebData.StoredRecord("Melvovex_StarCRM_Service", Melvovex_StarCRM_Id.Text);
			if (stored == null || stored["Melvovex_StarCRM_Name"].ToString() != Session["Name"].ToString())
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_CoName.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Way.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_FromTime.Text,Melvovex_StarCRM_ToTime.Text,(Melvovex_StarCRM_Money.Text==""?0.0:Convert.ToDouble(Melvovex_StarCRM_Money.Text)),Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Client.Text,Melvovex_StarCRM_Linkman.Text,Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text is wrapped in single quotes inside the StrTime query value, so the
			// target page receives it with the quotes included.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");		
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_FromTime.Text+"'");
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_ToTime.Text+"'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the client name as StrName; the Linkman and Project handlers below follow the
			// same pattern with their own edit pages.
			Response.Redirect("../CRM/ClientEdit.aspx?StrName="+Melvovex_StarCRM_Client.Text);
		}

		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../CRM/LinkmanEdit.aspx?StrName="+Melvovex_StarCRM_Linkman.Text);
		}

		private void ImageProject_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../CRM/ProjectEdit.aspx?StrName="+Melvovex_StarCRM_Project.Text);
		}

	}
}
