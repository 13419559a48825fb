/*
 * Adds, edits, copies and prints one short-board record. The query string's mode decides the path:
 * "add" fills defaults from Session, and any other value loads the row named by id through
 * ReadData. On submit, ValidateCustom runs first, then AddData or EditData. EditData and the copy
 * handler both re-read the stored row and allow the action only when its author equals
 * Session["Name"]. Printing puts a two-column description/value table and a title into Session and
 * redirects to an HTML or Word print page. Session must hold Name, Department, RoleCode and Css.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebOCRM.include;
namespace WebOCRM.Employee
{
	/// <summary>
	/// ShortBoardEdit 的摘要说明。
	/// </summary>
	public class ShortBoardEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Rate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsCompany;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// This rich-text editor holds the record body; its Text is stored in and read from the
		/// Info column.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageEmployee;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// This grid lists validation failures and is visible only when ValidateCustom returns
		/// false.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			if (!IsPostBack)
			{
				//编辑器的样式
				Melvovex_StarCRM_Info.AutoConfigure=FreeTextBoxControls.AutoConfigure.Alternate;
				// Session["Css"] must be set, or ToString throws before any field is filled.
				Melvovex_StarCRM_Info.DesignModeCss=Session["Css"].ToString();
				// The comparison is exact. A missing or differently cased mode falls into the edit
				// branch.
				if (Request.QueryString["mode"]=="add")
				{

					BtSubmit.Text="添加记录";
					Melvovex_StarCRM_Author.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
					// The time is stored as text in the server's current culture format, and the
					// insert keeps that same text.
					Melvovex_StarCRM_Time.Text=DateTime.Now.ToString();
					Melvovex_StarCRM_Rate.Text="30%";
					Melvovex_StarCRM_Prior.Text="一般";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// The button is disabled for read-only users. BtSubmit_Click checks the role
					// again, because a posted event does not depend on the rendered state.
					BtSubmit.Enabled=!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id yields null, which is not equal to "", so ReadData still runs.
					// It then parses to 0 and loads no row.
					if (Request.QueryString["id"]!="")
					{
						ReadData(); 
					}          
					// Only the author may submit or copy. If ReadData found no row, the author box
					// stays empty, the names differ, and both buttons are disabled.
					if (Session["Name"].ToString()!=Melvovex_StarCRM_Author.Text)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;

					}
					else
					{
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true;
					}
				}
				//检查，是否添加超链接
				ImageButton1.Visible=(Melvovex_StarCRM_Time.Text!=""?true:false);
				ImageEmployee.Visible=(Melvovex_StarCRM_Employee.Text!=""?true:false);			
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageEmployee.Click += new System.Web.UI.ImageClickEventHandler(this.ImageEmployee_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal, so O'Neil becomes O''Neil. A
		/// null value passes through unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
		   Panel1.Visible=!(Panel1.Visible);
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!(Panel3.Visible);
		}

		/// <summary>
		/// The mode comes from the query string again on postback, because the page posts back to
		/// the same URL.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			if (Request.QueryString["mode"]=="add")
			{
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					Msg.Text="只读用户不能添加记录";
					return;
				}
				AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsCompany.Checked?"Y":"N"),(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
			}
			else
			{
				// The Id box must hold an integer. An empty box makes Convert.ToInt32 throw a
				// FormatException before EditData runs.
				EditData(System.Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsCompany.Checked?"Y":"N"),(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));

			}
		}

		/// <summary>
		/// Adds a row only for each non-empty field, in a fixed order, so the print page shows no
		/// blank entries.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			#region 预备打印
			DataTable PrintInfo=new DataTable();
			PrintInfo.Columns.Add(new DataColumn("描述",typeof(string)));
			PrintInfo.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if (Melvovex_StarCRM_Id.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_StarCRM_Id.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Title.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="短版简述";
				dr[1]=Melvovex_StarCRM_Title.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Author.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="发表人";
				dr[1]=Melvovex_StarCRM_Author.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Time.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="发表日期";
				dr[1]=Melvovex_StarCRM_Time.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Prior.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="重要性";
				dr[1]=Melvovex_StarCRM_Prior.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Rate.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="克服率";
				dr[1]=Melvovex_StarCRM_Rate.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Department.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="相关部门";
				dr[1]=Melvovex_StarCRM_Department.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Employee.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="相关员工";
				dr[1]=Melvovex_StarCRM_Employee.Text;
				PrintInfo.Rows.Add(dr); 
			}
			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="短板内容";
				dr[1]=Melvovex_StarCRM_Info.Text;
				PrintInfo.Rows.Add(dr); 
			}
			// The print pages read these two session keys. They must be set before the redirect.
			Session["PrintInfo"]=PrintInfo;
			Session["title"]="短板中心";
			#endregion
			//如果是html网页形式
			if(PrintList.SelectedIndex==0)
			{
				// Response.Redirect with only a URL ends the response, so nothing after it runs.
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ShortBoard.aspx"); 
		}
		/// <summary>
		/// Fills the form from the row whose Id is given in the query string. Errors from the query
		/// or the reads are shown in Msg instead of being thrown.
		/// </summary>
		private void ReadData()
		{
			string sql="";
			string id=Request.QueryString["id"];
			int idValue;
			// TryParse leaves 0 for missing or non-numeric input. Because an integer is
			// concatenated, the query never carries the raw text: "abc" becomes Id=0.
			int.TryParse(id,out idValue);
			sql="select * from  ["+"Melvovex_StarCRM_ShortBoard"+"] where  Melvovex_StarCRM_Id="+idValue+"";

			try
			{    
				ADOHelper aHelper=new ADOHelper();
				OleDbDataReader dr =aHelper.ExecuteRead(sql);
				// If several rows matched, the last one would win. If none match, the controls
				// keep their empty defaults.
				while(dr.Read())
				{ 
					Melvovex_StarCRM_Id.Text=dr["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Title.Text=dr["Melvovex_StarCRM_Title"].ToString();
					Melvovex_StarCRM_Author.Text=dr["Melvovex_StarCRM_Author"].ToString();
					Melvovex_StarCRM_Time.Text=dr["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_Prior.Text=dr["Melvovex_StarCRM_Prior"].ToString();          
					Melvovex_StarCRM_Rate.Text=dr["Melvovex_StarCRM_Rate"].ToString();
					Melvovex_StarCRM_Department.Text=dr["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_Employee.Text=dr["Melvovex_StarCRM_Employee"].ToString();
					Melvovex_StarCRM_Info.Text=dr["Melvovex_StarCRM_Info"].ToString();
					// Only the exact string "Y" ticks a box; "N", an empty string or anything else
					// clears it.
					if ("Y"==dr["Melvovex_StarCRM_IsCompany"].ToString())
					{
						Melvovex_StarCRM_IsCompany.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsCompany.Checked=false;
					}
					if ("Y"==dr["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false ;
					}
					if ("Y"==dr["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false ;
					}
				}
				dr.Close();
				aHelper.Dispose();
			}
			catch (Exception e)
			{
				Msg.Text=e.Message;
			}
		}
		/// <summary>
		/// Every value, including the time and the Y/N flags, is escaped and quoted as text. The
		/// success message is set only after ExecuteUpdate returns.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Title ,string Melvovex_StarCRM_Author ,string Melvovex_StarCRM_Time ,string Melvovex_StarCRM_Prior ,string Melvovex_StarCRM_Rate ,string Melvovex_StarCRM_Department ,string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_IsCompany,string Melvovex_StarCRM_IsPublic, string DeleteFlag)
		{
			ADOHelper aHelper =new ADOHelper();
			string sql="insert into Melvovex_StarCRM_ShortBoard(Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,Melvovex_StarCRM_Time,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Rate,Melvovex_StarCRM_Department,Melvovex_StarCRM_Employee,Melvovex_StarCRM_Info,Melvovex_StarCRM_IsCompany,Melvovex_StarCRM_IsPublic,DeleteFlag)" + 
				" values ('" +SqlText(Melvovex_StarCRM_Title)+ "','" +SqlText(Melvovex_StarCRM_Author)+ "','" +SqlText(Melvovex_StarCRM_Time)+ "','" +SqlText(Melvovex_StarCRM_Prior)+ "','" +SqlText(Melvovex_StarCRM_Rate)+ "','" +SqlText(Melvovex_StarCRM_Department)+ "','"+SqlText(Melvovex_StarCRM_Employee)+ "','"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_IsCompany)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
           
			aHelper.ExecuteUpdate(sql);
			aHelper.Dispose();  
			Msg.Text="已成功添加记录";  
		}
		private void EditData( int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Title ,string Melvovex_StarCRM_Author ,string Melvovex_StarCRM_Time ,string Melvovex_StarCRM_Prior ,string Melvovex_StarCRM_Rate ,string Melvovex_StarCRM_Department ,string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsCompany,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			// The author check uses the stored row, not the posted author box. A missing row or a
			// different author stops the update before any SQL runs.
			DataRow stored=GlobalWebData.StoredRecord("Melvovex_StarCRM_ShortBoard",Melvovex_StarCRM_Id.ToString());
			if (stored==null || Session["Name"].ToString()!=stored["Melvovex_StarCRM_Author"].ToString())
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper aHelper =new ADOHelper();
			string sql="update Melvovex_StarCRM_ShortBoard set Melvovex_StarCRM_Title='"+SqlText(Melvovex_StarCRM_Title)+"',Melvovex_StarCRM_Author='"+SqlText(Melvovex_StarCRM_Author)+"',Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_Prior='"+SqlText(Melvovex_StarCRM_Prior)+"',Melvovex_StarCRM_Rate='"+SqlText(Melvovex_StarCRM_Rate)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"',Melvovex_StarCRM_Employee='"+SqlText(Melvovex_StarCRM_Employee)+"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsCompany='"+SqlText(Melvovex_StarCRM_IsCompany)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id  +"";
			aHelper.ExecuteUpdate(sql);
            aHelper.Dispose();
			Msg.Text="已成功修改记录"; 

		}
		/// <summary>
		/// Title is the only field checked. The validator returns one row per failed rule, so zero
		/// rows means the input passed.
		/// </summary>
		private bool ValidateCustom()
		{
			//创建一个ValidateInfo实例的数组
			ArrayList vInfo=new ArrayList(); 			
			vInfo.Add(new ValidateInfo("短版简述",Melvovex_StarCRM_Title.Text,CheckType.IsNotEmpty));
			System.Data.DataTable dt=WebOCRM.include.Validator.ValidateList(vInfo);
			if(dt.Rows.Count>0)
			{
				this.DGValidate.DataSource=dt.DefaultView;
				this.DGValidate.DataBind();
				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible=false;
				return true;
			}
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the current time text, wrapped in single quotes, as StrTime.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");
		}

		/// <summary>
		/// Copying inserts a new row from the current form values, after the same title validation
		/// and author check that editing uses. The source row is left unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			DataRow stored=GlobalWebData.StoredRecord("Melvovex_StarCRM_ShortBoard",Melvovex_StarCRM_Id.Text);
			if (stored==null || Session["Name"].ToString()!=stored["Melvovex_StarCRM_Author"].ToString())
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Prior.Text,Melvovex_StarCRM_Rate.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Info.Text,(Melvovex_StarCRM_IsCompany.Checked?"Y":"N"),(Melvovex_StarCRM_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
			// This overwrites the add message that AddData just set.
			Msg.Text="已成功复制记录";
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the employee page by name, using the text in the employee box.
			Response.Redirect("../Employee/EmployeeEdit.aspx?StrName="+Melvovex_StarCRM_Employee.Text);
		}
	}
}
