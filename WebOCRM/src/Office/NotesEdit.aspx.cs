/*
 * Adds, edits, copies and prints a single note. The mode query value picks the path: "add"
 * pre-fills defaults from the session, and any other value loads the row named by the id query
 * value. Saving runs ValidateCustom and then AddData or EditData. Editing and copying first check
 * the stored row's author and the session role through CanChange. Printing puts a two-column
 * DataTable and a title into the session before redirecting to a print page.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class NotesEdit : System.Web.UI.Page
	{
		protected Button Button1;

		protected Label Label1;

		protected Label Label2;



		protected ImageButton ImageButton1;

		protected Label Label6;


		protected Panel Panel1;
		
		protected Button Button5;
		
		protected Panel Panel3;
		protected Button BtSubmit;
		
		
		protected Button BtPrint;
		
		protected Button Button2;
		protected Label Msg;
		protected Button Btcopy;
		protected Label Label3;
		protected DropDownList PrintList;
		protected DataGrid DGValidate;
		protected TextBox Melvovex_StarCRM_Id;
		protected TextBox Melvovex_StarCRM_Title;
		protected TextBox Melvovex_StarCRM_Author;
		protected TextBox Melvovex_StarCRM_Time;
		protected TextBox Melvovex_StarCRM_Department;
		protected CheckBox Melvovex_StarCRM_IsPublic;
		protected CheckBox DeleteFlag;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected CheckBox Melvovex_StarCRM_IsChecked;
		protected TextBox NotifyTime;

		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// The editor set-up and form filling happen only on the first request, so posted
				// values survive postbacks.
				Melvovex_StarCRM_Info.AutoConfigure=FreeTextBoxControls.AutoConfigure.Minimal;
				
				Melvovex_StarCRM_Info.DesignModeCss=Session["Css"].ToString();
				if (Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					Melvovex_StarCRM_Author.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Time.Text=System.DateTime.Now.ToString();
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// The default reminder is 30 minutes after the current time.
					NotifyTime.Text=System.DateTime.Now.AddMinutes(30).ToString();
					Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
					// In add mode the only gate is the read-only role (只读用户).
					BtSubmit.Enabled=!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					//给控件赋值
					if(Request.QueryString["id"]!="")
					{
						// A missing id arrives as null, which still passes this test, and
						// Convert.ToInt32(null) gives 0 inside ReadData.
						ReadData();
					}

					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;

					// Compares against the author just loaded by ReadData, so only the note's
					// author gets Submit and Copy.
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
					//判断是否属于 只读用户 ，如果是则关闭按钮功能
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}
				}
				// The time-past link appears only when a publish time is filled in.
				ImageButton1.Visible=Melvovex_StarCRM_Time.Text!=""?true:false;
			}
			
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			Button1.Click += new System.EventHandler(this.Button1_Click);
			ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			Melvovex_StarCRM_IsChecked.CheckedChanged += new EventHandler(Melvovex_StarCRM_IsChecked_CheckedChanged);
			Button5.Click += new System.EventHandler(this.Button5_Click);
			BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			Btcopy.Click+=new System.EventHandler(this.Btcopy_Click);
			
			BtPrint.Click+=new System.EventHandler(this.BtPrint_Click);
			
			Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

	

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return ;
			// The mode still comes from the URL on postback, so the page keeps the add or edit
			// mode it was opened with.
			if (Request.QueryString["mode"]=="add")
			{
				
				AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
					NotifyTime.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
			else
			{
				// An empty id box makes Convert.ToInt32 throw here.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
					NotifyTime.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			//动态初始化数据集
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			//运行后添加内容
			DataRow newRow;
			// Only non-empty fields become rows, with a label in column 0 and the value in column
			// 1.
			if(Melvovex_StarCRM_Id.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="编号";newRow[1]=Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(newRow);
			}
			if(Melvovex_StarCRM_Title.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="通知简述";newRow[1]=Melvovex_StarCRM_Title.Text;
				dt.Rows.Add(newRow);
			}
			if(Melvovex_StarCRM_Author.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="发表人";newRow[1]=Melvovex_StarCRM_Author.Text;
				dt.Rows.Add(newRow);
			}
			if(Melvovex_StarCRM_Time.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="发表日期";newRow[1]=Melvovex_StarCRM_Time.Text;
				dt.Rows.Add(newRow);
			}
			if(Melvovex_StarCRM_Department.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="所在部门";newRow[1]=Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(newRow);
			}
			
			if(Melvovex_StarCRM_Info.Text!="")
			{
				newRow=dt.NewRow();
				newRow[0]="通知内容";newRow[1]=Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(newRow);
			}
			// The print pages read these two session keys.
			Session["PrintInfo"]=dt;
			Session["title"]="公告通知";
			//跳转到指定的页面
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Notes.aspx");
		}


		private void ReadData()
		{
			string sqlstr="";
			string id=Request.QueryString["id"];
			try
			{
				// Converting the id to int keeps the query's where-clause numeric, and a bad id
				// throws a FormatException that the catch shows in Msg.
				sqlstr="select * from  [Melvovex_StarCRM_Notes] where  Melvovex_StarCRM_Id=" + Convert.ToInt32(id) ;
				ADOHelper ado=new ADOHelper();
				OleDbDataReader mydata=ado.ExecuteRead(sqlstr);
				// If several rows came back, the last one would win; with none, the controls keep
				// their earlier values.
				while(mydata.Read())
				{
					Melvovex_StarCRM_Id.Text=mydata["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Title.Text=mydata["Melvovex_StarCRM_Title"].ToString();
					Melvovex_StarCRM_Author.Text=mydata["Melvovex_StarCRM_Author"].ToString();
					Melvovex_StarCRM_Time.Text=mydata["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_Department.Text=mydata["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_Info.Text=mydata["Melvovex_StarCRM_Info"].ToString();
					NotifyTime.Text=mydata["NotifyTime"].ToString();

					// Only the exact value "Y" ticks a box, and anything else, including DBNull,
					// unticks it.
					if("Y"==mydata["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if("Y"==mydata["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}
					if("Y"==mydata["Melvovex_StarCRM_IsChecked"].ToString())
					{
						Melvovex_StarCRM_IsChecked.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked=false;
					}
					// Repeats the CheckedChanged logic, because that handler does not run when the
					// box is filled from the database.
					if(Melvovex_StarCRM_IsChecked.Checked)
					{
						Melvovex_StarCRM_IsChecked.Text="提醒大家";
						NotifyTime.Enabled=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Text="不提醒大家";
						NotifyTime.Enabled=false;
					}
				}
				mydata.Close();
				ado.Dispose();
			}
			catch(Exception ep)
			{
				Msg.Text=ep.Message;
			}
		}
		private void AddData(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Info,
			string Melvovex_StarCRM_Department,string NotifyTime,string Melvovex_StarCRM_IsChecked,
			string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			// The read-only check is repeated here because AddData is reached from both Submit and
			// Copy.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
			{
				Msg.Text="只读用户不能添加记录";
				return;
			}
			ADOHelper ado=new ADOHelper(); //声明一个ADOHelper类
			string sqlstr; //定义字符串变量sqlstr
			// Every string, including the Y/N flags, goes through SqlText before it is placed
			// between quotes.
			sqlstr=@"insert into Melvovex_StarCRM_Notes(Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,Melvovex_StarCRM_Time,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,NotifyTime,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('" +
				SqlText(Melvovex_StarCRM_Title)+"','"+SqlText(Melvovex_StarCRM_Author)+"','"+SqlText(Melvovex_StarCRM_Time)+"','" + SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(NotifyTime)+
				"','"+SqlText(Melvovex_StarCRM_IsChecked)+"','" + SqlText(Melvovex_StarCRM_IsPublic) + "','" + SqlText(DeleteFlag) + "')" ;
			ado.ExecuteUpdate(sqlstr);
			ado.Dispose();
			Msg.Text="已成功添加记录";		
		}
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Info,
			string Melvovex_StarCRM_Department,string NotifyTime,string Melvovex_StarCRM_IsChecked,
			string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			// The permission check uses the stored row, not the form fields, so editing the author
			// box cannot grant access.
			if(!CanChange(Melvovex_StarCRM_Id.ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper ado=new ADOHelper(); //实例化ADOHelper类Update
			string sqlstr; //定义字符串变量sqlstr,用于保存SQL语句
			// All editable columns are rewritten, including author and DeleteFlag, so unticking
			// DeleteFlag takes a note back out of the bin.
			sqlstr="update Melvovex_StarCRM_Notes set Melvovex_StarCRM_Title='" + 
				   SqlText(Melvovex_StarCRM_Title) + "',Melvovex_StarCRM_Author='" + 
				SqlText(Melvovex_StarCRM_Author) + "',Melvovex_StarCRM_Time='" +  SqlText(Melvovex_StarCRM_Time) +
				"',Melvovex_StarCRM_Department='" + SqlText(Melvovex_StarCRM_Department) +"',NotifyTime='"+SqlText(NotifyTime)+"',Melvovex_StarCRM_Info='" + SqlText(Melvovex_StarCRM_Info) + 
				"',Melvovex_StarCRM_IsChecked='" +SqlText(Melvovex_StarCRM_IsChecked) +
				"',Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic)+
				"',DeleteFlag='" + SqlText(DeleteFlag) + "' " +
				"where Melvovex_StarCRM_Id=" + Melvovex_StarCRM_Id +"" ;
		
			ado.ExecuteUpdate(sqlstr);
			ado.Dispose();
			Msg.Text="已成功修改记录";
		}
		//提交时按库中的记录核对权限，规则同 Page_Load：本人的通知，且不是只读用户或录入员
		private bool CanChange(string id)
		{
			// Without a stored row, CanChange returns false.
			DataRow stored=GlobalWebData.StoredRecord("Melvovex_StarCRM_Notes",id);
			return stored!=null && stored["Melvovex_StarCRM_Author"].ToString()==Session["Name"].ToString()
				&& !GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户") && !GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员");
		}
		private bool ValidateCustom()
		{
			ArrayList checkInfos=new ArrayList();
			checkInfos.Add(new ValidateInfo("通知简述",Melvovex_StarCRM_Title.Text,CheckType.IsNotEmpty));
			// Both time fields must pass the date check, so text typed into the notify box is
			// checked even when reminders are off.
			checkInfos.Add(new ValidateInfo("发表日期",Melvovex_StarCRM_Time.Text,CheckType.IsDate));
			checkInfos.Add(new ValidateInfo("提醒时间",NotifyTime.Text,CheckType.IsDate));
			// Each failed check becomes a row, so an empty table means the input is valid.
			DataTable dt=Validator.ValidateList(checkInfos);
			if(dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			// Hiding the grid on success clears error rows left from an earlier failed attempt.
			DGValidate.Visible=false;
			return true;
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text goes into the query string as it stands, wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text +"'");
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return ;
			// Copying has the same author and role rule as editing, checked against the stored row
			// for the id in the form.
			if(!CanChange(Melvovex_StarCRM_Id.Text))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			// Inserts the current form values as a new row, leaving the source row unchanged.
			AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,
				NotifyTime.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";		
		}

		private void Melvovex_StarCRM_IsChecked_CheckedChanged(object sender, EventArgs e)
		{
			// Raised on a postback when the box's state has changed. The reminder time is editable
			// only while reminders are on.
			if(Melvovex_StarCRM_IsChecked.Checked)
			{
				Melvovex_StarCRM_IsChecked.Text="提醒大家";
				NotifyTime.Enabled=true;
			}
			else
			{
				Melvovex_StarCRM_IsChecked.Text="不提醒大家";
				NotifyTime.Enabled=false;
			}
		}
	}
}
