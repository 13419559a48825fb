/*
 * Adds or edits a single out-of-office record. Query mode=add selects add mode, and any other
 * value loads the record named by query id. On first load, add mode pre-fills author, department
 * and time from session. Edit mode loads the row and then decides from role, authorship,
 * department and the checked flag whether submit and copy stay enabled. Submit and copy both run
 * ValidateCustom first. Submit then calls AddData or EditData, and copy inserts the current form
 * as a new row. Print stores a description/value table of the filled fields in session and
 * redirects to a print page. The clock buttons redirect to TimePast with one of the times.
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
using FreeTextBoxControls;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class OutSideEdit : System.Web.UI.Page
	{
	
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
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);	
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);	
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);	
			this.Button5.Click += new System.EventHandler(this.Button5_Click);	
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);	
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);	
			this.Button2.Click += new System.EventHandler(this.Button2_Click);	
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);	
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// The approval fields start locked. Only the admin branch further down unlocks
				// them.
				Melvovex_StarCRM_IsChecked.Enabled=false;
				Melvovex_StarCRM_OKTime.Enabled=false;
				Melvovex_StarCRM_OKMan.Enabled=false;
				if (Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					Melvovex_StarCRM_Author.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
					// Uses the server's current culture format, which ValidateCustom later checks
					// with IsDate.
					Melvovex_StarCRM_Time.Text=DateTime.Now.ToString();
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// Read-only users see a disabled button. BtSubmit_Click repeats the role check
					// on the server.
					BtSubmit.Enabled=!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				}
				else
				{
					BtSubmit.Text="修改记录";
					this.Panel3.Visible=true;
					// ReadData is skipped only for an empty id. Inside ReadData, an unparsable or
					// missing id becomes 0.
					if (Request.QueryString["id"] !="" )
					{
						ReadData();
					}
					//权限
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")|| GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}
					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;
					// Editing requires being the author or an admin, and in both cases the session
					// department must equal the record's. For example, an admin from another
					// department gets submit and copy disabled.
					if (Session["Name"].ToString()==Melvovex_StarCRM_Author.Text || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						if (Melvovex_StarCRM_Department.Text==Session["Department"].ToString())
						{
							BtSubmit.Enabled=true;
							Btcopy.Enabled=true;
							if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{
								Melvovex_StarCRM_IsChecked.Enabled=true;
								Melvovex_StarCRM_OKTime.Enabled=true;
								Melvovex_StarCRM_OKMan.Enabled=true;
							}
						}
					}
					else
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;
					}
					// Runs last, so a checked (approved) record stays locked for every user,
					// admins included.
					if (Melvovex_StarCRM_IsChecked.Checked)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;
					}
					
				}
				// Runs after ReadData, so each clock button appears only when its time field holds
				// a value.
				ImageButton1.Visible=Melvovex_StarCRM_Time.Text!=""?true:false;
				Imagebutton2.Visible=Melvovex_StarCRM_StartTime.Text!=""?true:false;
				ImageButton3.Visible=Melvovex_StarCRM_EndTime.Text!=""?true:false;
				ImageButton4.Visible=Melvovex_StarCRM_OKTime.Text!=""?true:false;
			}
			
		}

		protected Button Button1;
		protected TextBox Melvovex_StarCRM_Id;
		protected Label Label1;
		protected TextBox Melvovex_StarCRM_Title;
		protected Label Label2;
		protected TextBox Melvovex_StarCRM_Author;
		protected Label Label3;
		protected TextBox Melvovex_StarCRM_Time;
		protected ImageButton ImageButton1;
		protected Label Label6;
		protected TextBox Melvovex_StarCRM_Department;
		protected CheckBox Melvovex_StarCRM_IsPublic;
		protected CheckBox DeleteFlag;
		protected Panel Panel1;
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}

		protected Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected Panel Panel3;
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		protected Button BtSubmit;
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Validation runs before any database work. On failure, the errors are shown in
			// DGValidate.
			if (!ValidateCustom())
			{
				return;
			}
			if (Request.QueryString["mode"]=="add")
			{
				// A server-side repeat of the read-only rule, since a postback can arrive even
				// when the button was rendered disabled.
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					Msg.Text="只读用户不能添加记录";
					return;
				}
				AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
			else
			{
				// Convert.ToInt32 throws if the hidden id textbox is empty or not numeric.
				// EditData performs its own permission check.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
			
		}

		protected Button Btcopy;
		protected Button BtPrint;
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom())
			{
				return;
			}
			// Permission is checked against the source record's id. The copy keeps every field,
			// including the approval fields and flags.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_OutSide",Melvovex_StarCRM_Id.Text))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			//添加
			AddData(Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_StartTime.Text,Melvovex_StarCRM_EndTime.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			// Overwrites the message AddData just set, so the user sees the copy wording.
			Msg.Text="已成功复制记录";
		}

		protected Button Button2;
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OutSide.aspx");
		}
		/// <summary>
		/// Fills the form from the record with the query id. TryParse leaves 0 for an invalid id,
		/// and that number is inlined as an integer. If no row matches, the controls keep their
		/// values. If several rows match, the last one wins.
		/// </summary>
		private void ReadData()
		{
			string sqlselect="";
			string id=Request.QueryString["id"];
			int idValue;
			int.TryParse(id,out idValue);
			sqlselect="select * from  [Melvovex_StarCRM_OutSide] where  Melvovex_StarCRM_Id="+idValue;
			try
			{
				WebOCRM.include.ADOHelper ado=new WebOCRM.include.ADOHelper();
				OleDbDataReader reader=ado.ExecuteRead(sqlselect);
				while (reader.Read()==true)
				{
					Melvovex_StarCRM_Id.Text=reader["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Title.Text=reader["Melvovex_StarCRM_Title"].ToString();
					Melvovex_StarCRM_Author.Text=reader["Melvovex_StarCRM_Author"].ToString();
					Melvovex_StarCRM_Time.Text=reader["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_StartTime.Text=reader["Melvovex_StarCRM_StartTime"].ToString();
					Melvovex_StarCRM_EndTime.Text=reader["Melvovex_StarCRM_EndTime"].ToString();
					Melvovex_StarCRM_Department.Text=reader["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_Info.Text=reader["Melvovex_StarCRM_Info"].ToString();
					Melvovex_StarCRM_OKTime.Text=reader["Melvovex_StarCRM_OKTime"].ToString();
					Melvovex_StarCRM_OKMan.Text=reader["Melvovex_StarCRM_OKMan"].ToString();
					// An admin opening an unapproved record, one with an empty OKMan, gets their
					// own name and the current time pre-filled. These values are stored only if
					// the form is later submitted.
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员")&& reader["Melvovex_StarCRM_OKMan"].ToString()=="")
					{
						this.Melvovex_StarCRM_OKMan.Text=Session["Name"].ToString();
						this.Melvovex_StarCRM_OKTime.Text=DateTime.Now.ToString();
					}
					// Only an exact "Y" ticks the box. Any other value, including empty, leaves it
					// unticked.
					if ("Y"==reader["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if ("Y"==reader["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}
					if ("Y"==reader["Melvovex_StarCRM_IsChecked"].ToString())
					{
						Melvovex_StarCRM_IsChecked.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked=false;
					}
				}
				reader.Close();
				ado.Dispose();
			}
			catch(Exception e)
			{
				// Any failure while reading is shown as text instead of propagating.
				Msg.Text=e.Message;
			}
		}
		/// <summary>
		/// Inserts all twelve columns in the listed order, each value quoted and passed through
		/// SqlText. It performs no permission check itself, so callers check first.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_StartTime, string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			WebOCRM.include.ADOHelper ado=new WebOCRM.include.ADOHelper();
			string sql="insert into Melvovex_StarCRM_OutSide(Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,";
			sql+="Melvovex_StarCRM_Time,Melvovex_StarCRM_StartTime,Melvovex_StarCRM_EndTime,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_OKTime,Melvovex_StarCRM_OKMan,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_IsPublic,DeleteFlag) values ";
			sql+="('"+SqlText(Melvovex_StarCRM_Title)+"','"+SqlText(Melvovex_StarCRM_Author)+"',";
			sql+="'"+SqlText(Melvovex_StarCRM_Time)+"','"+SqlText(Melvovex_StarCRM_StartTime)+"','"+SqlText(Melvovex_StarCRM_EndTime)+"'";
			sql+=",'"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(Melvovex_StarCRM_OKTime)+"','"+SqlText(Melvovex_StarCRM_OKMan)+"','"+SqlText(Melvovex_StarCRM_IsChecked)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			ado.ExecuteUpdate(sql);
			ado.Dispose();
			Msg.Text="已成功添加记录";
		}
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_StartTime, string Melvovex_StarCRM_EndTime,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			// Refuses the update when CanChangeRequest denies this table and id, leaving the
			// record untouched.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_OutSide",Melvovex_StarCRM_Id.ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			WebOCRM.include.ADOHelper ado=new WebOCRM.include.ADOHelper();
			// Rewrites every column except the id, so each field on the form, including the
			// approval fields and flags, replaces the stored value.
			string sql="update Melvovex_StarCRM_OutSide set Melvovex_StarCRM_Title='"+SqlText(Melvovex_StarCRM_Title)+"',Melvovex_StarCRM_Author='"+SqlText(Melvovex_StarCRM_Author)+"',";
			sql+="Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_StartTime='"+SqlText(Melvovex_StarCRM_StartTime)+"',Melvovex_StarCRM_EndTime='"+SqlText(Melvovex_StarCRM_EndTime)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"'";
			sql+=",Melvovex_StarCRM_OKMan='"+SqlText(Melvovex_StarCRM_OKMan)+"',Melvovex_StarCRM_OKTime='"+SqlText(Melvovex_StarCRM_OKTime)+"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsChecked='"+SqlText(Melvovex_StarCRM_IsChecked)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"'";
			sql+=" where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			ado.ExecuteUpdate(sql);
			ado.Dispose();
			Msg.Text="已成功修改记录";
		}
		private static string SqlText(string value)
		{
			// Null becomes empty and each quote is doubled, keeping values inside their quoted SQL
			// literals.
			return value==null?"":value.Replace("'","''");
		}
		/// <summary>
		/// The title must be non-empty. The three times are checked as dates. The start time is
		/// additionally required to be non-empty. The validator returns one row per failed check,
		/// so an empty table means the form passes.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList infos = new ArrayList();
			infos.Add(new WebOCRM.include.ValidateInfo("外出事由",this.Melvovex_StarCRM_Title.Text,WebOCRM.include.CheckType.IsNotEmpty));
			infos.Add(new WebOCRM.include.ValidateInfo("发表日期",this.Melvovex_StarCRM_Time.Text,WebOCRM.include.CheckType.IsDate));
			infos.Add(new WebOCRM.include.ValidateInfo("外出开始时间",this.Melvovex_StarCRM_StartTime.Text,WebOCRM.include.CheckType.IsDate));
			infos.Add(new WebOCRM.include.ValidateInfo("外出结束时间",this.Melvovex_StarCRM_EndTime.Text,WebOCRM.include.CheckType.IsDate));
			infos.Add(new WebOCRM.include.ValidateInfo("外出开始时间",this.Melvovex_StarCRM_StartTime.Text,WebOCRM.include.CheckType.IsNotEmpty));

			DataTable dt =WebOCRM.include.Validator.ValidateList(infos);
			if (dt.Rows.Count >0)
			{
				// The failures are bound to DGValidate and shown. On success the grid is hidden
				// again so earlier errors disappear.
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}else
			{
				DGValidate.Visible=false; 
				return true ;
			}
		}
		#region 时间追踪提示
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Leaves the form for TimePast, passing the time wrapped in single quotes as StrTime.
			// Unsaved edits are not kept.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");
		}

		protected Label Label4;
		protected TextBox Melvovex_StarCRM_StartTime;
		protected ImageButton Imagebutton2;
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_StartTime.Text+"'");
		}

		protected Label Label5;
		protected TextBox Melvovex_StarCRM_EndTime;
		protected CheckBox Melvovex_StarCRM_IsChecked;
		protected DropDownList PrintList;
		protected ImageButton ImageButton3;
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_EndTime.Text+"'");
		}

		#endregion

		protected Label Label7;
		protected TextBox Melvovex_StarCRM_OKTime;
		protected ImageButton ImageButton4;
		protected Label Label8;
		protected TextBox Melvovex_StarCRM_OKMan;
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_OKTime.Text+"'");
		}

		protected Label Msg;
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// Builds the description/value table, adding one row per non-empty field in a fixed
			// order. Info is copied as the editor's text without conversion.
			System.Data.DataTable dt=new System.Data.DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			
			DataRow dr;
			
			if (Melvovex_StarCRM_Id.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Title.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="外出事由";
				dr[1]=Melvovex_StarCRM_Title.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Author.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="申请人";
				dr[1]=Melvovex_StarCRM_Author.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Time.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="申请日期";
				dr[1]=Melvovex_StarCRM_Time.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_StartTime.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="外出开始时间";
				dr[1]=Melvovex_StarCRM_StartTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_EndTime.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="外出结束时间";
				dr[1]=Melvovex_StarCRM_EndTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Department.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_OKTime.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="批准日期";
				dr[1]=Melvovex_StarCRM_OKTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_OKMan.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="批准人";
				dr[1]=Melvovex_StarCRM_OKMan.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Info.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="详情";
				dr[1]=Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}
			
			// The session values must be stored before Response.Redirect, which ends the current
			// response.
			Session["PrintInfo"]=dt;
			Session["title"]="外出登记表";
			// Index 0 selects the plain print page, and any other index selects the Word variant.
			if (PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		protected DataGrid DGValidate;
	}
}
