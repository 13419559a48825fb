/*
 * Edits one department record, or creates one when the query string has no ID; it can also copy
 * the shown values into a new record or pass them to a print page. On first load, an ID fills the
 * form from the database. The save and copy buttons are enabled only for the 系统管理员 right code, and
 * both handlers check that right again and run ValidateCustom before writing. Saving without an ID
 * inserts a row and returns to the department list. Saving with an ID updates the row keyed by
 * DepartmentCode and stays on the page with a message. Printing hands a label/value table to the
 * print page through the session.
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
using ClassPub.OLEDBonline;
using System.Data.OleDb;

namespace WebOCRM.Employee
{
	/// <summary>
	/// DepartmentEdit 的摘要说明。
	/// </summary>
	public class DepartmentEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Button Edit;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.TextBox Btime;
		protected System.Web.UI.WebControls.TextBox Phone;
		protected System.Web.UI.WebControls.TextBox Fax;
		protected System.Web.UI.WebControls.TextBox Address;
		protected System.Web.UI.WebControls.TextBox Postnum;
		protected System.Web.UI.WebControls.TextBox Info;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox DepartmentCode;
		protected System.Web.UI.WebControls.ImageButton ImageEmployee;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button Back;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{
				// With no ID the page is in add mode. The code box is read-only because the code
				// is not part of the insert, and copy and print start disabled.
				string strID=Request.QueryString["ID"];
				if(strID==String.Empty||strID==null)
				{
					Edit.Text="新增部门";
					Label9.Text="编号自动分配，无需填写";
					DepartmentCode.ReadOnly=true;
					Btcopy.Enabled=false;
					BtPrint.Enabled=false;
				}
				else
				{
					Edit.Text="确定修改";
					FillControls();
					DepartmentCode.ReadOnly=true;
				}
				// Edit and copy are then disabled for every user and re-enabled only for the 系统管理员
				// right code. That re-enabling also overrides the add-mode disabling of copy.
				Edit.Enabled=false;
				Btcopy.Enabled=false;
				if (GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员") )
				{
					Edit.Enabled=true;
					Btcopy.Enabled=true;
				}
				// The date and manager links show only when their fields hold text, which after
				// FillControls means the stored record had a value.
				ImageButton1.Visible=(Btime.Text!="");
				ImageEmployee.Visible=(Melvovex_StarCRM_Employee.Text!="");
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
			this.ImageEmployee.Click += new System.Web.UI.ImageClickEventHandler(this.ImageEmployee_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Info.TextChanged += new System.EventHandler(this.Info_TextChanged);
			this.Edit.Click += new System.EventHandler(this.Edit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Back.Click += new System.EventHandler(this.Back_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.Panel1.Visible=!this.Panel1.Visible;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			this.Panel2.Visible=!this.Panel2.Visible;
		}

		private void Edit_Click(object sender, System.EventArgs e)
		{
			// Validation runs before the right check, so field errors appear even for users
			// without the right. The right is checked again here, so a post cannot write just
			// because the button was enabled.
			if(!this.ValidateCustom())
			{
				return;
			}
			if (!GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				Msg.Text="只有系统管理员可以修改部门";
				return;
			}
			string strID=Request.QueryString["ID"];
			if(strID==String.Empty||strID==null||!IsPostBack)
			{
				// Manager and Info are passed through HtmlDecode before storing. After the insert
				// the browser is sent back to the department list.
				AddDepartMents( Name.Text,Server.HtmlDecode(Melvovex_StarCRM_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,DeleteFlag.Checked?"Y":"N",Server.HtmlDecode(Info.Text) );
				Msg.Text="已成功添加"+DepartmentCode.Text;
				Response.Redirect("Department.aspx");
			}
			else
			{
				this.EditDepartMents( DepartmentCode.Text, Name.Text,Server.HtmlDecode(Melvovex_StarCRM_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,DeleteFlag.Checked?"Y":"N",Server.HtmlDecode(Info.Text) );
			}
			
		}
			
		private void Readdata()
		{



		}

		private void AddDepartMents( string Name,string Manager,string Phone,string Fax,string Address,string Postnum,string Btime,
			string DeleteFlag,string Info )
		{	
					
			// DepartmentCode is not in the column list, so the new row's code comes from the
			// table. DeleteFlag is not quote-doubled because every caller passes Y or N.
			string sql="Insert into [Melvovex_StarCRM_DepartMent] (Name,Manager,Phone,Fax,Address,Postnum,Btime,DeleteFlag,Info) VALUES ('"+ Name.Replace("'","''") +"','"+ Manager.Replace("'","''") +"','"+ Phone.Replace("'","''") +"','"+ Fax.Replace("'","''") +"','"+ Address.Replace("'","''") +"','"+ Postnum.Replace("'","''") +"','"+ Btime.Replace("'","''") +"','"+ DeleteFlag +"','"+ Info.Replace("'","''") +"')";
			this.Trace.Write("sql",sql);		
			using(OperationClass myconn=new OperationClass(true,true,false))
			{
				myconn.ExcuteSql(sql);
			}
		}

		private void EditDepartMents( string DepartmentCode,string Name,string Manager,string Phone,string Fax,string Address,string Postnum,string Btime,
			string DeleteFlag,string Info )
		{	
					
			string sql="update [Melvovex_StarCRM_DepartMent] set Name='"+ Name.Replace("'","''") +"',Manager='"+ Manager.Replace("'","''") +"',Phone='"+
				Phone.Replace("'","''") +"',Fax='"+ Fax.Replace("'","''") +"',Address='"+ Address.Replace("'","''") +"',Postnum='"+ Postnum.Replace("'","''")+ "',Btime='"+
				Btime.Replace("'","''") +"',DeleteFlag='"+ DeleteFlag +"',Info='"+ Info.Replace("'","''") +"'  where DepartmentCode='"+ 
				DepartmentCode.Replace("'","''") +"'";
		
			this.Trace.Write("sql",sql);		
			// A failure leaves the exception text in Msg instead of propagating it. The success
			// text is set only after ExcuteSql returns.
			try
			{
				using(OperationClass myconn=new OperationClass(true,true,false))
				{
					myconn.ExcuteSql(sql);
					Msg.Text="已成功修改"+DepartmentCode;
				}
			}
			catch(System.Exception error)
			{
				Msg.Text=error.Message;
			}

		}



		private bool ValidateCustom()
		{
			// Name must be non-empty and Btime must be a date. Any row in the table that Validator
			// returns counts as a failure, and the table is shown in DGValidate.
			ArrayList al=new ArrayList();
			al.Add(new ValidateInfo("部门名称",Name.Text,CheckType.IsNotEmpty));
			al.Add(new ValidateInfo("成立时间",Btime.Text,CheckType.IsDate));
			DataTable dt=Validator.ValidateList(al);
			if (dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				DGValidate.Visible=false;
				return true;
			}
		}
		#region 方法
		private void FillControls()
		{
			string sql="";
			string strID=Request.QueryString["ID"];
			int id;
			// A missing or non-numeric ID leaves id at 0, so the query looks for code 0. The value
			// is concatenated as an int, so only digits reach the SQL.
			int.TryParse(strID,out id);
			sql="select * from  [Melvovex_StarCRM_DepartMent] where  DepartMentCode="+id;
			try
			{
				using(OperationClass myconn=new OperationClass(true,true,false))
				{
					// The connection is opened before the reader is requested. If several rows
					// match, the last one read fills the controls. Errors are shown in Label5
					// rather than Msg.
					myconn.OpenCon();
					OleDbDataReader dr=myconn.GetDataReader(sql);
					while(dr.Read()) 
					{
						DepartmentCode.Text =dr["DepartMentCode"].ToString();
                        Name.Text =dr["Name"].ToString();
						Melvovex_StarCRM_Employee.Text = dr["Manager"].ToString();
						Phone.Text =dr["Phone"].ToString();
						Fax.Text =dr["Fax"].ToString();
						Address.Text =dr["Address"].ToString();
						Postnum.Text =dr["Postnum"].ToString();
						Btime.Text =dr["Btime"].ToString();
						Info.Text =dr["info"].ToString();
						// Any flag value other than Y leaves the box unchecked.
						if("Y"==dr["DeleteFlag"].ToString()) 
						{
							DeleteFlag.Checked=true;
						}
						else
						{
							DeleteFlag.Checked=false;
						}
					}

				}
			}
			catch(System.Exception error)
			{
				Label5.Text=error.Message;
			}
		}
		#endregion

		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Department.aspx");
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom())
			{
				return;
			}
			if (!GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			// Copy inserts the current form values as a new row whether or not an ID is loaded,
			// and stays on this page. The message shows the code box, which still holds the source
			// record's code.
			AddDepartMents( Name.Text,Server.HtmlDecode(Melvovex_StarCRM_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,DeleteFlag.Checked?"Y":"N",Server.HtmlDecode(Info.Text) );
			Msg.Text="已成功复制"+DepartmentCode.Text;
		}

		private void Info_TextChanged(object sender, System.EventArgs e)
		{       

		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The date is sent wrapped in single quotes as the StrTime parameter.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Btime.Text+"'");
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// Only non-empty fields become rows, always in this fixed order. For example, with
			// just name and phone filled the table has two rows: 部门名称, then 电话.
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if (DepartmentCode.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=DepartmentCode.Text;
				dt.Rows.Add(dr);
			}
			if (Name.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="部门名称";
				dr[1]=Name.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Employee.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="部门经理";
				dr[1]=Melvovex_StarCRM_Employee.Text;
				dt.Rows.Add(dr);
			}
			if (Phone.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="电话";
				dr[1]=Phone.Text;
				dt.Rows.Add(dr);
			}
			if (Fax.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="传真";
				dr[1]=Fax.Text;
				dt.Rows.Add(dr);
			}
			if (Address.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="地址";
				dr[1]=Address.Text;
				dt.Rows.Add(dr);
			}
			if (Postnum.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="邮编";
				dr[1]=Postnum.Text;
				dt.Rows.Add(dr);
			}
			if (Btime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="成立时间";
				dr[1]=Btime.Text;
				dt.Rows.Add(dr);
			}
			if (Info.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="详情";
				dr[1]=Info.Text;
				dt.Rows.Add(dr);
			}
			// The table and title are left in the session for the print page. PrintList index 0
			// selects PrintInfo.aspx, and any other index selects the Word version.
			Session["PrintInfo"]=dt;
			Session["title"]="部门";
			if (PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
			
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the manager text as the StrName parameter of the employee edit page.
			Response.Redirect("../Employee/EmployeeEdit.aspx?StrName="+Melvovex_StarCRM_Employee.Text);
		}
	}
}
