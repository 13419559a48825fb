/*
 * Adds, edits, copies and prints one reimbursement record of Melvovex_StarCRM_NeedReimb. The mode
 * query value "add" chooses a blank form filled from Session. Any other mode loads the record
 * named by the id query value through ReadData. On the first request only, Page_Load turns the
 * submit, copy and approval controls on or off from the role, the author, the department and the
 * confirmed flag; view state keeps those settings for later postbacks. Submit and copy run
 * ValidateCustom before they write. Printing hands a label and value table to shared print pages
 * through Session.
 */
using System;
using System.Data;
using System.Data.OleDb;
using WebOCRM.include;

using ClassPub;

namespace WebOCRM.Office
{
	/// <summary>
	/// NeedReimbEdit 的摘要说明。
	/// </summary>
	public class NeedReimbEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record id that ReadData loads. EditData, the copy permission check and
		/// printing read it back from this box.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_OKMan;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Type;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsChecked;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// Rich text editor for the Info column; its Text is stored and printed as is.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// Shows the rows returned by a failed ValidateCustom.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;


		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal; null becomes "".
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Nothing runs here on postback, so the control states set below persist through view
		/// state. The handlers then act on what the user posted.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			if (!IsPostBack) 
			{

				//========预初始化为不可修改状态================
				Melvovex_StarCRM_IsChecked.Enabled=false;
				// The approval fields start locked, and only the admin branch below unlocks them.
				Melvovex_StarCRM_OKTime.Enabled=false;
				Melvovex_StarCRM_OKMan.Enabled=false;

				//---------------------增加记录-----------------
				if (Request.QueryString["mode"]=="add") 
				{
					// In add mode the author, department and time come from Session and the clock.
					// Print and copy stay disabled because no record has been saved yet.
					BtSubmit.Text="添加记录";
					//--------标记申请人--部门-----------
					Melvovex_StarCRM_Author.Text=Session["Name"].ToString();
					Melvovex_StarCRM_Department.Text=Session["Department"].ToString();
					Melvovex_StarCRM_Time.Text=System.DateTime.Now.ToString();

					//c#_增加按钮==
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// Only the 只读用户 role loses the submit button in add mode.
					BtSubmit.Enabled=!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");

				}
				//--------------修改记录--------------------
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id query value is null, not "", so ReadData still runs, and its
					// TryParse then gives 0.
					if (Request.QueryString["id"]!="") 
					{
						ReadData();     //将收集的数据放进form
					}


					//============屏蔽文本框的修改状态，设定单击后它的状态
					//========主要权限limit users's action

					//c#记录删写权限

					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
					{
						//---录入用户只能删写他自已的记录
						Btcopy.Enabled= false;

						BtSubmit.Enabled=false;
					}


					//========初始化为不可修改状态================c#_
					Btcopy.Enabled= false;
					// Whatever the role branch above set, both buttons are reset to disabled here.
					// They are turned on only when the user is the record's author or holds 管理员,
					// and the record's department equals the session department.
					BtSubmit.Enabled=false;

					if (Session["Name"].ToString()==Melvovex_StarCRM_Author.Text || GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						if (Melvovex_StarCRM_Department.Text==Session["Department"].ToString())
						{
							BtSubmit.Enabled=true;     //动作按钮受到控制
							Btcopy.Enabled= true;
							if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
							{
								// Admins who pass the checks above may also edit the approval
								// fields.
								Melvovex_StarCRM_IsChecked.Enabled=true;
								Melvovex_StarCRM_OKTime.Enabled=true;
								Melvovex_StarCRM_OKMan.Enabled=true;
							}

						}
					}
					else
					{
						//----本部门的其他人能查看记录
						//--------运行用户能查看非保密记录
						//-------管理员能查看所有记录,@时加保密条件
						Btcopy.Enabled= false;
						BtSubmit.Enabled=false;

					}//==end==if
					

					//============已确认的不能修改
					if(Melvovex_StarCRM_IsChecked.Checked )
					{
						// A confirmed record, whose IsChecked was loaded by ReadData, is locked
						// for every role. This check runs last, so it overrides the grants above.
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;
					}

				}




				//----setup the image click
				ImageButton1.Visible=Melvovex_StarCRM_Time.Text!=""?true:false;
				// Each time-view button appears only when its own time box has text.
				ImageButton4.Visible=Melvovex_StarCRM_OKTime.Text!=""?true:false;


			} //===end postback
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
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible ;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Panel3 is shown by default in edit mode; this toggles it.
			Panel3.Visible=!Panel3.Visible;
		}

		/// <summary>
		/// Validation runs first. In add mode the read-only role is checked again here, and not
		/// only through the disabled button.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//--------检验输入值-------
			if (ValidateCustom()==false)   
				return;

			if (Request.QueryString["mode"]=="add") 
			{
				if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
				{
					Msg.Text="只读用户不能添加记录";
					return;
				}
				AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
			else 
			{
				// Edit mode expects the id box to hold the number that ReadData put there;
				// Convert.ToInt32 throws FormatException on empty text.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N"); 
			}
		}

		//--------------复制记录-----------
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//----检验输入值---
			if (ValidateCustom()==false)   
				return;
			// Copying is refused with a message when GlobalWebData.CanChangeRequest returns false
			// for this table and id.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_NeedReimb",Melvovex_StarCRM_Id.Text))
			{
				Msg.Text="无权复制该记录";
				return;
			}

			// Inserts the current form values as a new row. Id is not in the insert column list,
			// so the form's id is not written to it, and the page keeps showing the source record.
			AddData(Melvovex_StarCRM_Type.Text,Melvovex_StarCRM_Title.Text,Melvovex_StarCRM_Author.Text,Melvovex_StarCRM_Time.Text,Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_OKTime.Text,Melvovex_StarCRM_OKMan.Text,Melvovex_StarCRM_IsChecked.Checked?"Y":"N",Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N"); 

			Msg.Text ="已成功复制记录";
			
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{

			// Builds a two-column table of label and value. Each field with empty text is left
			// out; for example, a record without approval gets no 批准日期 or 批准人 row.
			System.Data.DataTable dt=new DataTable();

			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));


			//---增加行
			DataRow dr;
			if (Melvovex_StarCRM_Id.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Type.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="报销类型";
				dr[1]=Melvovex_StarCRM_Type.Text;
				dt.Rows.Add(dr);
			}

			if (Melvovex_StarCRM_Title.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="报销事由";
				dr[1]=Melvovex_StarCRM_Title.Text;
				dt.Rows.Add(dr);
			}


			if (Melvovex_StarCRM_Author.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="申请人";
				dr[1]=Melvovex_StarCRM_Author.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Time.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="申请日期";
				dr[1]=Melvovex_StarCRM_Time.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Department.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_OKTime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="批准日期";
				dr[1]=Melvovex_StarCRM_OKTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_OKMan.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="批准人";
				dr[1]=Melvovex_StarCRM_OKMan.Text;
				dt.Rows.Add(dr);
			}

			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="详情";
				dr[1]=Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}


			// The print pages read this table and the title from Session. PrintList index 0 goes
			// to PrintInfo.aspx, and any other index goes to PrintInfoWord.aspx.
			Session["PrintInfo"]=dt;
			//--要打印的区域：没有指定--
			Session["title"]="报销登记表";
			//========显示在当前页===============
			if (PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			//---▲回源记录
			Response.Redirect("NeedReimb.aspx");
		}

		private void ReadData()
		{
			string Strsql="";

			//---读源数据表
			int rid=0;
			// A missing or non-numeric id leaves rid at 0, and rid enters the query as a bare
			// number.
			int.TryParse(Request.QueryString["id"],out rid);
			Strsql="select * from  [Melvovex_StarCRM_NeedReimb] where  Melvovex_StarCRM_Id="+rid;


			try
			{
				ADOHelper myHelper=new ADOHelper();
				OleDbDataReader dr=myHelper.ExecuteRead(Strsql);
				// Each returned row is copied into the form, so if more than one row matched, the
				// last one wins.
				while (dr.Read()) 
				{
					Melvovex_StarCRM_Id.Text=dr["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Type.Text=dr["Melvovex_StarCRM_Type"].ToString();
					Melvovex_StarCRM_Title.Text=dr["Melvovex_StarCRM_Title"].ToString();
					Melvovex_StarCRM_Author.Text=dr["Melvovex_StarCRM_Author"].ToString();
					Melvovex_StarCRM_Time.Text=dr["Melvovex_StarCRM_Time"].ToString();
					Melvovex_StarCRM_Department.Text=dr["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_OKTime.Text=dr["Melvovex_StarCRM_OKTime"].ToString();
					Melvovex_StarCRM_OKMan.Text=dr["Melvovex_StarCRM_OKMan"].ToString();
					Melvovex_StarCRM_Info.Text=dr["Melvovex_StarCRM_Info"].ToString();

							
					// When an admin opens a record that has no approver, OKMan and OKTime are
					// filled with the admin's name and the current time. These values reach the
					// database only if the form is saved.
					if (GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员")&& dr["Melvovex_StarCRM_OKMan"].ToString()=="")
					{
						Melvovex_StarCRM_OKMan.Text=Session["Name"].ToString();
						Melvovex_StarCRM_OKTime.Text=System.DateTime.Now.ToString() ;
					}


					// Each flag column maps "Y" to checked, and any other value, empty included,
					// to unchecked.
					if("Y"==dr["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					//============ 公开
					if("Y"==dr["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}
					//============ 确认
					if("Y"==dr["Melvovex_StarCRM_IsChecked"].ToString())
					{
						Melvovex_StarCRM_IsChecked.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsChecked.Checked=false;
					}


				}
				// Close and Dispose are inside the try after the read loop. An exception shows its
				// message in Msg, and the fields already set stay filled.
				dr.Close();
				myHelper.Dispose();
			}
			catch(Exception ex)
			{
				Msg.Text=ex.Message;
			}

		}


		//--------------增加记录------------------
		private void AddData(string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			//----------增加记录--------------------
			ADOHelper myHelper=new ADOHelper();
			// Every value passes through SqlText and sits in single quotes. The column list and
			// the value list must stay in the same order, eleven each.
			string strSql = "insert into Melvovex_StarCRM_NeedReimb(Melvovex_StarCRM_Type,Melvovex_StarCRM_Title,Melvovex_StarCRM_Author,Melvovex_StarCRM_Time,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_OKTime,Melvovex_StarCRM_OKMan,Melvovex_StarCRM_IsChecked,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_StarCRM_Type)+"','"+SqlText(Melvovex_StarCRM_Title)+"','"+SqlText(Melvovex_StarCRM_Author)+"','"+SqlText(Melvovex_StarCRM_Time)+"','"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(Melvovex_StarCRM_OKTime)+"','"+SqlText(Melvovex_StarCRM_OKMan)+"','"+SqlText(Melvovex_StarCRM_IsChecked)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			myHelper.ExecuteUpdate(strSql);
			myHelper.Dispose();

			Msg.Text ="已成功添加记录";
			
		}
		
		//------------更新记录------------------
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Type,string Melvovex_StarCRM_Title,string Melvovex_StarCRM_Author,string Melvovex_StarCRM_Time,string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_OKTime,string Melvovex_StarCRM_OKMan,string Melvovex_StarCRM_IsChecked,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{

			// When CanChangeRequest rejects this id, a message is shown and no column is written.
			if (!GlobalWebData.CanChangeRequest("Melvovex_StarCRM_NeedReimb",Melvovex_StarCRM_Id.ToString()))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			//----------更新记录--------------------
			ADOHelper myHelper=new ADOHelper();
			// All eleven columns are overwritten from the form, including the approval fields and
			// the two flags.
			string strSql = "update Melvovex_StarCRM_NeedReimb set Melvovex_StarCRM_Type='"+SqlText(Melvovex_StarCRM_Type)+"',Melvovex_StarCRM_Title='"+SqlText(Melvovex_StarCRM_Title)+"',Melvovex_StarCRM_Author='"+SqlText(Melvovex_StarCRM_Author)+"',Melvovex_StarCRM_Time='"+SqlText(Melvovex_StarCRM_Time)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"',Melvovex_StarCRM_OKMan='"+SqlText(Melvovex_StarCRM_OKMan)+"',Melvovex_StarCRM_OKTime='"+SqlText(Melvovex_StarCRM_OKTime)+"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_IsChecked='"+SqlText(Melvovex_StarCRM_IsChecked)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			myHelper.ExecuteUpdate(strSql);
			myHelper.Dispose();

			Msg.Text ="已成功修改记录";

		}

		//--------------------验证输入值--------------------------
		private bool ValidateCustom()
		{
			// Two checks run: the title must not be empty, and the time must be a date. Any row in
			// the table from Validator.ValidateList counts as failure and is bound to DGValidate.
			System.Collections.ArrayList tests = new System.Collections.ArrayList(); 

			tests.Add( new ValidateInfo("申请报销事由",Melvovex_StarCRM_Title.Text ,CheckType.IsNotEmpty) );  
			tests.Add( new ValidateInfo("发表日期",Melvovex_StarCRM_Time.Text ,CheckType.IsDate));



			//-----------------Do the work----
			DataTable dt=Validator.ValidateList(tests);
			if (dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
				
			// Hides an error grid left from an earlier failed attempt.
			DGValidate.Visible=false;
			return true;
		}

		//---查看时间用---
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the time text wrapped in single quotes as the StrTime query value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_Time.Text+"'");
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as above, for the approval time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_OKTime.Text+"'");
		}
	}
}
