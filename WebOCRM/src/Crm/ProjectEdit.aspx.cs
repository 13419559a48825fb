/*
 * Shows one row of the Melvovex_StarCRM_Project table so it can be viewed, saved, copied or
 * printed. On the first request, Page_Load fills the text boxes through FillControls unless
 * type=new is given, and it shows the edit and copy controls only to the 管理员 role. Save, copy and
 * print each run ValidateCustom first. Save inserts through AddProject when ProjectId is empty and
 * updates through EditProject otherwise; copy always inserts. Print places the non-empty fields in
 * Session for a print page. SQL text is built by concatenation, with SqlText doubling quotes, and
 * is run through OperationClass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Melvovex.Org.Kernel.Framework;
using WebOCRM.include;
using ClassPub.OLEDBonline;


namespace WebOCRM.Crm
{
	public class ProjectEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox ProjectId;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox SumCount;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox StartTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox EndTime;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Info;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Back;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Order;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.TextBox ProjectName;
		protected System.Web.UI.WebControls.Button BtEdit;
		protected System.Web.UI.WebControls.ImageButton ImageClient;
		protected System.Web.UI.WebControls.ImageButton ImageEmployee;
		protected DataGrid DGValidate;
		protected System.Web.UI.WebControls.DropDownList PrintList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on the first request, so values a user has edited are not
			// replaced by the stored row when the page posts back.
			if (!IsPostBack) 
			{
				string type=Request.QueryString["type"];
				// For type=new nothing is loaded, so ProjectId stays empty and BtEdit_Click later
				// takes the insert path; copy and print are switched off because there is no
				// record yet.
				if(type=="new")
				{
					BtEdit.Text="新增项目";
					ProjectId.ReadOnly=true;
					Btcopy.Enabled=false;
					Button3.Enabled =false;
				}
				else
				{
					BtEdit.Text="确定修改";
					FillControls();
					// ProjectId is read-only in both branches because the update uses it as the
					// key in its WHERE clause.
					ProjectId.ReadOnly=true;
				}
				// Each jump button appears only when its field has text; on a new record all four
				// stay hidden.
				ImageButton1.Visible=StartTime.Text != "";
				Imagebutton2.Visible=EndTime.Text != "";
				ImageClient.Visible=Melvovex_StarCRM_Client.Text != "";
				ImageEmployee.Visible=Melvovex_StarCRM_Employee.Text != "";
				// Everyone starts with these controls hidden or disabled, and only the admin role
				// switches them back on; Session["RoleCode"] must be set, or ToString throws.
				DeleteFlag.Enabled=false;
				Btcopy.Visible =false;
				BtEdit.Visible=false;
				if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					DeleteFlag.Enabled=true;
					Btcopy.Visible =true;
					BtEdit.Visible=true;
				}
			}
		}

		#region Web Form 设计器生成的代码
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
			this.ImageClient.Click += new System.Web.UI.ImageClickEventHandler(this.ImageClient_Click);
			this.ImageEmployee.Click += new System.Web.UI.ImageClickEventHandler(this.ImageEmployee_Click);
			this.BtEdit.Click += new System.EventHandler(this.BtEdit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Back.Click += new System.EventHandler(this.Back_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = (!Panel1.Visible);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible = (!Panel2.Visible);
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value stays inside its quoted SQL literal, e.g.
			// O'Neil becomes O''Neil; null passes through, and concatenation turns it into an
			// empty string.
			return value==null ? null : value.Replace("'","''");
		}

		/// <summary>
		/// 添加项目
		/// </summary>
		/// <param name="Melvovex_StarCRM_Project">项目名称</param>
		/// <param name="Melvovex_StarCRM_Client">相关客户</param>
		/// <param name="Melvovex_StarCRM_Employee">相关员工</param>
		/// <param name="Melvovex_StarCRM_Order">相关订单编号</param>
		/// <param name="SumCount">合计金额</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <param name="DeleteFlag">Y:删除，N:为删除</param>
		/// <param name="Info">其他说明</param>
		private void AddProject(string Melvovex_StarCRM_Project,string Melvovex_StarCRM_Client,
			string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_Order,double SumCount,string StartTime,
			string EndTime, string DeleteFlag, string Info)
		{
			// SumCount goes in without quotes because it is numeric; ProjectId is not listed, so
			// the new row's key comes from the database.
			string sql="Insert into [Melvovex_StarCRM_Project] (Melvovex_StarCRM_Project,Melvovex_StarCRM_Client,"
				+"Melvovex_StarCRM_Employee,Melvovex_StarCRM_Order,SumCount,StartTime,EndTime,"
				+"DeleteFlag,Info) VALUES ('"+SqlText(Melvovex_StarCRM_Project)+"','"
				+SqlText(Melvovex_StarCRM_Client)+"','"+SqlText(Melvovex_StarCRM_Employee)+"','"
				+SqlText(Melvovex_StarCRM_Order)+"',"+SumCount+",'"+SqlText(StartTime)+"','"
				+SqlText(EndTime)+"','"+SqlText(DeleteFlag)+"','"+SqlText(Info)+"')";
			Trace.Write("sql",sql);
			// Nothing is caught here, so a failure reaches the caller and skips the success
			// message the caller sets afterwards.
			using (OperationClass myexe= new OperationClass(true,true,false))
			{
				myexe.ExcuteSql(sql);
			}
		}

		/// <summary>
		/// 修改项目
		/// </summary>
		/// <param name="ProjectId">项目编号</param>
		/// <param name="Melvovex_StarCRM_Project">项目名称</param>
		/// <param name="Melvovex_StarCRM_Client">相关客户</param>
		/// <param name="Melvovex_StarCRM_Employee">相关员工</param>
		/// <param name="Melvovex_StarCRM_Order">相关订单编号</param>
		/// <param name="SumCount">合计金额</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <param name="DeleteFlag">Y:删除，N:为删除</param>
		/// <param name="Info">其他说明</param>
		private void EditProject(string ProjectId, string Melvovex_StarCRM_Project,string Melvovex_StarCRM_Client,
			string Melvovex_StarCRM_Employee,string Melvovex_StarCRM_Order,double SumCount,string StartTime,
			string EndTime, string DeleteFlag, string Info)
		{
			// The role is checked again on the server, so a request without admin rights changes
			// nothing and only gets a message.
			if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			// ProjectId is compared here as a quoted string, while FillControls compares it as an
			// integer.
			string sql="update [Melvovex_StarCRM_Project] set Melvovex_StarCRM_Project='"+SqlText(Melvovex_StarCRM_Project)+
				"',Melvovex_StarCRM_Client='"+SqlText(Melvovex_StarCRM_Client)+
				"',Melvovex_StarCRM_Employee='"+SqlText(Melvovex_StarCRM_Employee)+
				"',Melvovex_StarCRM_Order='"+SqlText(Melvovex_StarCRM_Order)+
				"',SumCount="+SumCount+
				",StartTime='"+SqlText(StartTime)+
				"',EndTime='"+SqlText(EndTime)+
				"',DeleteFlag='"+SqlText(DeleteFlag)+
				"',Info='"+SqlText(Info)+
				"'  where ProjectId='"+SqlText(ProjectId)+"'";
			Trace.Write("sql",sql);
			try
			{
				using (OperationClass myexe= new OperationClass(true,true,false))
				{
					myexe.ExcuteSql(sql);
					// The message is set only after ExcuteSql returns; any exception goes to the
					// catch, which shows its text instead.
					Msg.Text="已成功修改"+ProjectId;
				}
				
			}
			catch (Exception exc)
			{
				Msg.Text=exc.Message;
			}
		}
		/// <summary>
		/// 自定义校验
		/// </summary>
		private bool ValidateCustom()
		{
			// Each entry pairs a display label, the current text and a check; any row in the table
			// Validator returns counts as a failure and is shown in DGValidate.
			ArrayList mList=new ArrayList();
			mList.Add(new ValidateInfo("项目名称",Melvovex_StarCRM_Project.Text, CheckType.IsNotEmpty));
			mList.Add(new ValidateInfo("项目开始日期",StartTime.Text, CheckType.IsDate));
			mList.Add(new ValidateInfo("项目结束日期",EndTime.Text, CheckType.IsDate));
			mList.Add(new ValidateInfo("项目估计总账",SumCount.Text, CheckType.IsNotEmpty));
			mList.Add(new ValidateInfo("项目估计总账",SumCount.Text, CheckType.IsDecimal));
			DataTable mdt=Validator.ValidateList(mList);
			if(mdt.Rows.Count>0)
			{
				DGValidate.DataSource=mdt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				// Hides errors left from an earlier failed attempt.
				DGValidate.Visible=false;
			}
			return true;
		}
		/// <summary>
		/// 填充控件
		/// </summary>
		private void FillControls()
		{
			string strsql="";
			string idText = Request.QueryString["ID"];
			string StrName=Request.QueryString["StrName"];
			int projectKey;
			// A non-numeric ID is ignored and never reaches the SQL.
			if(idText !=null && int.TryParse(idText, out projectKey))
			{
				strsql="select * from  [Melvovex_StarCRM_Project] where  ProjectId="+projectKey;
			}
			// StrName is checked second, so when both parameters are present the name lookup wins;
			// top 1 keeps a duplicated name to one row.
			if(StrName!=null )
			{
				strsql="select top 1 * from  [Melvovex_StarCRM_Project] where  Melvovex_StarCRM_Project='"+SqlText(StrName)+"'";
			}
			try
			{
				using (OperationClass myexe= new OperationClass(true,true,false))
				{
					myexe.OpenCon();
					OleDbDataReader myreader=myexe.GetDataReader(strsql);
					// If several rows come back, each one overwrites the controls and the last one
					// is what the page shows.
					while(myreader.Read())
					{
						ProjectId.Text=myreader["ProjectId"].ToString();
						Melvovex_StarCRM_Project.Text = myreader["Melvovex_StarCRM_Project"].ToString();
						Melvovex_StarCRM_Client.Text = myreader["Melvovex_StarCRM_Client"].ToString();
						Melvovex_StarCRM_Employee.Text = myreader["Melvovex_StarCRM_Employee"].ToString();
						Melvovex_StarCRM_Order.Text = myreader["Melvovex_StarCRM_Order"].ToString();
						SumCount.Text = myreader["SumCount"].ToString();
						StartTime.Text = myreader["StartTime"].ToString();
						EndTime.Text = myreader["EndTime"].ToString();
						Info.Text=myreader["info"].ToString();
						// Only an exact "Y" ticks the box; any other value, including a database
						// null, leaves it clear.
						if("Y"==myreader["DeleteFlag"].ToString())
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
			catch (Exception exc)
			{
				Msg.Text=exc.Message;
			}
		}
		#region 点击图片进入日期计算器
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the current start date, wrapped in single quotes, as StrTime to the date
			// calculator page.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+StartTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+EndTime.Text+"'");
		}
		#endregion

		#region 返回上一界面
		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Project.aspx");
		}
		#endregion

		#region 打印项目信息
		private void Button3_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			// A two-column table of label and value; each field adds a row only when non-empty, so
			// the row count varies with what was entered.
			DataTable mydtInfo= new DataTable();
			mydtInfo.Columns.Add(new DataColumn("描述", typeof(string)));
			mydtInfo.Columns.Add(new DataColumn("对应值", typeof(string)));
			DataRow mydrInfo;
			if(ProjectId.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目编号";
				mydrInfo[1]=ProjectId.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(Melvovex_StarCRM_Project.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目名称";
				mydrInfo[1]=Melvovex_StarCRM_Project.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(Melvovex_StarCRM_Client.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="相关客户";
				mydrInfo[1]=Melvovex_StarCRM_Client.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(Melvovex_StarCRM_Employee.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="相关员工";
				mydrInfo[1]=Melvovex_StarCRM_Employee.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(Melvovex_StarCRM_Order.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="相关订单编号";
				mydrInfo[1]=Melvovex_StarCRM_Order.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(SumCount.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目估计总帐";
				// E.g. text "1200.5" becomes the double 1200.5 and is then formatted by
				// CurrencyFormat with "cn".
				mydrInfo[1]=CurrencyFormat.FormatCurrencyValue("cn",Convert.ToDouble(SumCount.Text),true);
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(StartTime.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目开始日期";
				mydrInfo[1]=StartTime.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(EndTime.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目结束日期";
				mydrInfo[1]=EndTime.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			if(Info.Text !="")
			{
				mydrInfo=mydtInfo.NewRow();
				mydrInfo[0]="项目说明";
				mydrInfo[1]=Info.Text;
				mydtInfo.Rows.Add(mydrInfo);
			}
			// The print pages read these two session keys, so they must be set before the
			// redirect.
			Session["PrintInfo"]=mydtInfo;
			Session["title"]="项目与机会";
			// Index 0 of PrintList goes to the HTML print page and any other index to the Word
			// page.
			if(PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
				return;
			}
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		#endregion

		#region 复制项目
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			// The role check comes after validation, so a user who is not an admin still sees
			// validation errors first.
			if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			string StartTimeValue,EndTimeValue;
			// An empty sum is written back as "0", which keeps the conversion in the call below
			// from failing and shows 0 on the page.
			if(SumCount.Text == "" | SumCount.Text==null )
			{
				SumCount.Text="0";
			}
			#region 判断日期是否为空
			// Empty dates are stored as 1900-1-1 instead of an empty literal.
			if(StartTime.Text=="")
			{
				StartTimeValue="1900-1-1";
			}
			else
			{
				StartTimeValue=StartTime.Text;
			}
			if(EndTime.Text=="")
			{
				EndTimeValue="1900-1-1";
			}
			else
			{
				EndTimeValue=EndTime.Text;
			}
			#endregion
			string DeleteFlagValue;
			if(DeleteFlag.Checked)
			{
				DeleteFlagValue="Y";
			}
			else
			{
				DeleteFlagValue="N";
			}
			AddProject(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Client.Text,
				Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Order.Text,Convert.ToDouble(SumCount.Text),
				StartTimeValue, EndTimeValue, DeleteFlagValue, Info.Text);
			// The message shows the source record's ProjectId, not the key of the new copy.
			Msg.Text="已成功复制"+ProjectId.Text;
		}
		#endregion

		#region 编辑项目
		private void BtEdit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			string StartTimeValue,EndTimeValue;
			// The key is captured before any branching; an empty value means the record has never
			// been saved.
			string SourceProjectId=ProjectId.Text;
			if(SumCount.Text == "" | SumCount.Text==null )
			{
				SumCount.Text="0";
			}
			#region 判断日期是否为空
			if(StartTime.Text=="")
			{
				StartTimeValue="1900-1-1";
			}
			else
			{
				StartTimeValue=StartTime.Text;
			}
			if(EndTime.Text=="")
			{
				EndTimeValue="1900-1-1";
			}
			else
			{
				EndTimeValue=EndTime.Text;
			}
			#endregion
			string DeleteFlagValue;
			if(DeleteFlag.Checked)
			{
				DeleteFlagValue="Y";
			}
			else
			{
				DeleteFlagValue="N";
			}
			#region 添加项目
			// On the insert path ProjectId is never filled afterwards, so the message carries no
			// number, and a second click inserts another row.
			if(SourceProjectId==string.Empty | SourceProjectId==null)
			{
				if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
				{
					Msg.Text="无权添加记录";
					return;
				}
				AddProject(Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Client.Text,
					Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Order.Text,Convert.ToDouble(SumCount.Text),
					StartTimeValue, EndTimeValue, DeleteFlagValue, Info.Text);
				Msg.Text="已成功添加"+ProjectId.Text;
			}
			#endregion
			else
			{
				// Updates check the admin role inside EditProject, which sets its own success or
				// error message.
				EditProject(ProjectId.Text,Melvovex_StarCRM_Project.Text,Melvovex_StarCRM_Client.Text,
					Melvovex_StarCRM_Employee.Text,Melvovex_StarCRM_Order.Text,Convert.ToDouble(SumCount.Text),
					StartTimeValue, EndTimeValue, DeleteFlagValue, Info.Text);
			}
		}
		#endregion

		#region 点击进入相关客户
		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the client name as StrName, the same lookup key the edit pages read.
			Response.Redirect("../CRM/ClientEdit.aspx?StrName="+Melvovex_StarCRM_Client.Text);
		}
		#endregion

		#region 点击进入相关员工
		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Employee/EmployeeEdit.aspx?StrName="+Melvovex_StarCRM_Employee.Text);
		}
		#endregion
	}
}
