/*
 * Edits one contract record in the Melvovex_StarCRM_BargainEm table, or adds a new one when the
 * query string has mode=add. On first load Page_Load reads the record named by the id query value
 * into the form. It then enables the submit and copy buttons only for the 管理员 role; later
 * postbacks keep the form as the user changed it. Submit and copy both run ValidateCustom first,
 * then AddData or EditData build one SQL text from the form fields, with each string passed
 * through SqlText. Printing puts the non-empty fields into a DataTable held in Session and
 * redirects to a print page.
 */
namespace WebOCRM.Employee
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using FreeTextBoxControls;
	using WebOCRM.include;
	/// <summary>
	///		EmBargainEdit 的摘要说明。
	/// </summary>
	public class EmBargainEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record's key. ReadData fills it, and BtSubmit_Click parses it back to int in
		/// edit mode, so in that mode it must hold an integer.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id; 
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_subscribe;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_A;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_B;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Aagent;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Bagent;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ASignDate;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_BSginDate;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		/// <summary>
		/// Stored as Y or N in the DeleteFlag column; the list page shows Y rows only under the
		/// second choice of its drop-down.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		/// <summary>
		/// Doubles every single quote so the text can sit between the quotes of an SQL string
		/// literal; for example O'Neil becomes O''Neil. A null stays null and then joins the SQL
		/// text as an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// These editor settings are only set on first load. DesignModeCss comes from the
				// Css session value, which must be present, since ToString is called on it.
				Melvovex_StarCRM_Info.AutoConfigure=AutoConfigure.Default;
				Melvovex_StarCRM_Info.DesignModeCss=Session["Css"].ToString();
				// Add mode: no record exists yet, so printing is off and only the 管理员 role may
				// submit.
				if (Request.QueryString["mode"]=="add")
				{
					BtPrint.Enabled=false;
					BtSubmit.Text="添加合同记录";
					BtSubmit.Enabled=GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员");
				}
				else
				{
					BtSubmit.Text="修改合同记录";
					Panel3.Visible=true;
					// A missing id gives null, not an empty string, so ReadData still runs and its
					// TryParse leaves the key at 0.
					if (Request.QueryString["id"]!="")
					{
						ReadData();
					}
					//防止非法用户修改数据
					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;

					// Both buttons start disabled and are switched on only for the 管理员 role;
					// AddData repeats this check when it runs, and so does EditData.
					if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
					{
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true;
					}
					
				}
				// Runs after ReadData, so each date button shows only when the loaded record has
				// that signing date. In add mode both dates are empty on first load and the
				// buttons stay hidden.
				ImageButton1.Visible=(Melvovex_StarCRM_ASignDate.Text!="")?true:false;
				Imagebutton2.Visible=(Melvovex_StarCRM_BSginDate.Text!="")?true:false;
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the handlers, Page_Load included,
		/// are attached before the Load event fires.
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

		/// <summary>
		/// Shows or hides Panel1 on each click; the panel's Visible state is kept across postbacks
		/// in view state.
		/// </summary>
		private void Button1_Click(object sender,System.EventArgs e)
		{
			Panel1.Visible=!(Panel1.Visible);
		}

		/// <summary>
		/// Same toggle for Panel3, which edit mode makes visible on first load.
		/// </summary>
		private void Button5_Click(object sender,System.EventArgs e)
		{
			Panel3.Visible=!(Panel3.Visible);
		}

		
		/// <summary>
		/// A failed validation stops here with the error grid shown. The mode query value is
		/// checked again on every postback, since the page keeps no other add/edit flag. Both
		/// checkboxes are stored as Y or N.
		/// </summary>
		private void BtSubmit_Click(object sender,System.EventArgs e)
		{ 
			if(ValidateCustom()==false)
			{
				return;
			}
			if (Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text,Melvovex_StarCRM_Aagent.Text,
					Melvovex_StarCRM_Bagent.Text,Melvovex_StarCRM_ASignDate.Text,Melvovex_StarCRM_BSginDate.Text, 
					 Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
			else
			{
				// The key comes from the id box filled by ReadData; Convert.ToInt32 throws if that
				// box is empty or not a number.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text,Melvovex_StarCRM_Aagent.Text,
					Melvovex_StarCRM_Bagent.Text,Melvovex_StarCRM_ASignDate.Text,Melvovex_StarCRM_BSginDate.Text, 
					Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			}
		}

		/// <summary>
		/// Builds a two-column label/value table for printing, one row per non-empty field in a
		/// fixed order. For example, a contract with only a project name and party A filled gives
		/// two rows, 项目名称 then 甲方.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt;
			dt=new System.Data.DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			
			DataRow myrow;

			if(Melvovex_StarCRM_Id.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="编号";
				myrow[1]=Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(myrow);		
			}
			if(Melvovex_StarCRM_Project.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="项目名称";
				myrow[1]=Melvovex_StarCRM_Project.Text;
				dt.Rows.Add(myrow);		
			}
			if(Melvovex_StarCRM_subscribe.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="签署地点";
				myrow[1]=Melvovex_StarCRM_subscribe.Text;
				dt.Rows.Add(myrow);		
			}

			if(Melvovex_StarCRM_A.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="甲方";
				myrow[1]=Melvovex_StarCRM_A.Text;
				dt.Rows.Add(myrow);		
			}
			if(Melvovex_StarCRM_B.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="乙方";
				myrow[1]=Melvovex_StarCRM_B.Text;
				dt.Rows.Add(myrow);		
			}

			if(Melvovex_StarCRM_Aagent.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="甲方代理人";
				myrow[1]=Melvovex_StarCRM_Aagent.Text;
				dt.Rows.Add(myrow);		
			}
			if(Melvovex_StarCRM_Bagent.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="乙方代理人";
				myrow[1]=Melvovex_StarCRM_Bagent.Text;
				dt.Rows.Add(myrow);		
			}

			if(Melvovex_StarCRM_ASignDate.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="甲方签字日期";
				myrow[1]=Melvovex_StarCRM_ASignDate.Text;
				dt.Rows.Add(myrow);		
			}
			if(Melvovex_StarCRM_BSginDate.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="乙方签字日期";
				myrow[1]=Melvovex_StarCRM_BSginDate.Text;
				dt.Rows.Add(myrow);		
			}

			if(Melvovex_StarCRM_Department.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="所在部门";
				myrow[1]=Melvovex_StarCRM_Department.Text ;
				dt.Rows.Add(myrow);		
			}

			if(Melvovex_StarCRM_Info.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="合同内容";
				myrow[1]=Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(myrow);		
			}

			// Session carries the table and title across the redirect, since Response.Redirect
			// starts a new request.
			Session["PrintInfo"]=dt;
			Session["title"]="合同管理";
			// PrintList index 0 goes to the plain print page; any other index goes to
			// PrintInfoWord.aspx.
			if(PrintList.SelectedIndex==0)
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
			// Returns to the contract list page without saving.
			Response.Redirect("EmBargain.aspx");
		}

		/// <summary>
		/// Loads the record whose key matches the id query value into the form. The id is parsed to
		/// int before it goes into the SQL, so a missing or non-numeric id becomes 0. Each row read
		/// overwrites the fields, so with no match the form stays as it was, and with several
		/// matches the last one wins.
		/// </summary>
		private void ReadData()
		{   
			string strSql="";
			string ID=Request.QueryString["id"];
			int idValue;
			int.TryParse(ID,out idValue);
			strSql="select * from  [Melvovex_StarCRM_BargainEm] where  Melvovex_StarCRM_Id="+idValue+"";
			 
			try
			{
				WebOCRM.include.ADOHelper mydb=new WebOCRM.include.ADOHelper();
				OleDbDataReader dr=mydb.ExecuteRead(strSql);
				while(dr.Read())
				{
					Melvovex_StarCRM_Id.Text=dr["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Project.Text=dr["Melvovex_StarCRM_Project"].ToString(); 
					Melvovex_StarCRM_subscribe.Text=dr["Melvovex_StarCRM_subscribe"].ToString(); 
					Melvovex_StarCRM_A.Text=dr["Melvovex_StarCRM_A"].ToString(); 
					Melvovex_StarCRM_B.Text=dr["Melvovex_StarCRM_B"].ToString(); 
					Melvovex_StarCRM_Aagent.Text=dr["Melvovex_StarCRM_Aagent"].ToString(); 
					Melvovex_StarCRM_Bagent.Text=dr["Melvovex_StarCRM_Bagent"].ToString(); 
					Melvovex_StarCRM_ASignDate.Text=dr["Melvovex_StarCRM_ASignDate"].ToString(); 
					Melvovex_StarCRM_BSginDate.Text=dr["Melvovex_StarCRM_BSginDate"].ToString(); 
					Melvovex_StarCRM_Info.Text=dr["Melvovex_StarCRM_Info"].ToString(); 
					Melvovex_StarCRM_Department.Text=dr["Melvovex_StarCRM_Department"].ToString(); 
					// Only the exact text Y checks the box; N, empty or any other value clears it,
					// and the same rule holds for IsPublic below.
					if("Y"==dr["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if("Y"==dr["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_StarCRM_IsPublic.Checked=false;
					}
					
		
				}
				dr.Close();
				mydb.Dispose();
			}
			catch(Exception ex)
			{
				// Errors from opening or reading the query show their message in Msg rather than
				// ending the request.
				Msg.Text=ex.Message;
			}
		}
		
		/// <summary>
		/// Inserts a new record from the given values. Callers outside the 管理员 role get a message
		/// and no SQL runs. Every value, the Y/N flags included, goes through SqlText and is
		/// quoted, so all twelve columns receive text.
		/// </summary>
		private void AddData(string Melvovex_StarCRM_Project,string Melvovex_StarCRM_subscribe,string Melvovex_StarCRM_A,string Melvovex_StarCRM_B,string Melvovex_StarCRM_Aagent,
			string Melvovex_StarCRM_Bagent,string Melvovex_StarCRM_ASignDate,string Melvovex_StarCRM_BSginDate, 
			string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{ 
			if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				Msg.Text="无权添加记录";
				return;
			}
			WebOCRM.include.ADOHelper mydb=new WebOCRM.include.ADOHelper();
			string sql;
			sql="insert into Melvovex_StarCRM_BargainEm(Melvovex_StarCRM_Project,Melvovex_StarCRM_subscribe,Melvovex_StarCRM_A,Melvovex_StarCRM_B,Melvovex_StarCRM_Aagent,Melvovex_StarCRM_Bagent,Melvovex_StarCRM_ASignDate,Melvovex_StarCRM_BSginDate,Melvovex_StarCRM_Info,Melvovex_StarCRM_Department,Melvovex_StarCRM_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_StarCRM_Project)+"','"+
				SqlText(Melvovex_StarCRM_subscribe)+"','"+SqlText(Melvovex_StarCRM_A)+"','"+SqlText(Melvovex_StarCRM_B)+"','"+SqlText(Melvovex_StarCRM_Aagent)+"','"+SqlText(Melvovex_StarCRM_Bagent)+"','"+SqlText(Melvovex_StarCRM_ASignDate)+"','"+SqlText(Melvovex_StarCRM_BSginDate)+"','"+SqlText(Melvovex_StarCRM_Info)+"','"+SqlText(Melvovex_StarCRM_Department)+"','"+SqlText(Melvovex_StarCRM_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			// The insert names no key column, so the form's id box is not updated to the new
			// record's key.
			mydb.ExecuteUpdate (sql);
			mydb.Dispose();
			
			Msg.Text="已成功添加记录";
		}
		/// <summary>
		/// Updates the record with the given key, using the same role check and quoting as AddData.
		/// The key is an int, so it goes into the where clause unquoted. Every column is
		/// overwritten, so a field left empty on the form becomes empty in the table.
		/// </summary>
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Project,string Melvovex_StarCRM_subscribe,string Melvovex_StarCRM_A,string Melvovex_StarCRM_B,string Melvovex_StarCRM_Aagent,
			string Melvovex_StarCRM_Bagent,string Melvovex_StarCRM_ASignDate,string Melvovex_StarCRM_BSginDate, 
			string Melvovex_StarCRM_Info,string Melvovex_StarCRM_Department,string Melvovex_StarCRM_IsPublic,string DeleteFlag)
		{
			if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			WebOCRM.include.ADOHelper mydb=new WebOCRM.include.ADOHelper();
			string sql;
			sql="update Melvovex_StarCRM_BargainEm set Melvovex_StarCRM_Project='"+SqlText(Melvovex_StarCRM_Project)+"',Melvovex_StarCRM_subscribe='"+SqlText(Melvovex_StarCRM_subscribe)+"',Melvovex_StarCRM_A='"+SqlText(Melvovex_StarCRM_A)+"',Melvovex_StarCRM_B='"+SqlText(Melvovex_StarCRM_B)+"',Melvovex_StarCRM_Aagent='"+SqlText(Melvovex_StarCRM_Aagent)+"',Melvovex_StarCRM_Bagent='"+SqlText(Melvovex_StarCRM_Bagent)+"',Melvovex_StarCRM_ASignDate='"+SqlText(Melvovex_StarCRM_ASignDate)+"',Melvovex_StarCRM_BSginDate='"+SqlText(Melvovex_StarCRM_BSginDate)+"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			
			mydb.ExecuteUpdate (sql);
			mydb.Dispose();
			 
			Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// Checks that the project name is filled and that both signing dates pass the IsDate
		/// check; the code treats each row returned by ValidateList as one problem. Any rows are
		/// bound to DGValidate and shown, and the method returns false. Otherwise the grid is
		/// hidden so earlier messages do not stay on screen.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList al=new System.Collections.ArrayList();
			//验证是否符合规定
			al.Add(new WebOCRM.include.ValidateInfo("项目名称",Melvovex_StarCRM_Project.Text,WebOCRM.include.CheckType.IsNotEmpty));
			al.Add(new WebOCRM.include.ValidateInfo("甲方签字日期",Melvovex_StarCRM_ASignDate.Text,WebOCRM.include.CheckType.IsDate));
			al.Add(new WebOCRM.include.ValidateInfo("乙方签字日期",Melvovex_StarCRM_BSginDate.Text,WebOCRM.include.CheckType.IsDate));
			
			DataTable dt=WebOCRM.include.Validator.ValidateList(al);
			if(dt.Rows.Count>0)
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

		/// <summary>
		/// Saves the current form as a new record through AddData and leaves the loaded record
		/// unchanged. Validation and the role check run first, as for submit.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(ValidateCustom()==false)
			{
				return;
			}
			if(!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"管理员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(Melvovex_StarCRM_Project.Text, Melvovex_StarCRM_subscribe.Text,Melvovex_StarCRM_A.Text,Melvovex_StarCRM_B.Text,Melvovex_StarCRM_Aagent.Text,
				Melvovex_StarCRM_Bagent.Text,Melvovex_StarCRM_ASignDate.Text,Melvovex_StarCRM_BSginDate.Text, 
				Melvovex_StarCRM_Info.Text,Melvovex_StarCRM_Department.Text,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			// Replaces the success message that AddData has just written.
			Msg.Text="已成功复制记录";
		}

		/// <summary>
		/// Sends the party A signing date to TimePast.aspx, wrapped in single quotes inside the
		/// StrTime value.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_ASignDate.Text+"'");
		}

		/// <summary>
		/// Same as ImageButton1_Click, for the party B signing date.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_StarCRM_BSginDate.Text+"'");
		}
	}
}
