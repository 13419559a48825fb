/*
 * Code-behind for one knowledge base record page, used both to add a record and to edit one. The
 * query string "mode" value picks the path, and "id" picks the record. On first load the editor is
 * set up, the record is read into the controls, and buttons are disabled by role and lock state.
 * On postback the submit, copy and print handlers read the controls back. Add and edit then build
 * SQL text run through ADOHelper, with flags stored as "Y"/"N" strings.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class KnowledgeEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key read by ReadData; EditData takes its key from this box, not from
		/// the query string.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Class;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Mirrors the stored Locked flag; on load a checked box disables submit, but EditData
		/// re-checks the database value itself.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				this.Melvovex_StarCRM_Info.AutoConfigure=FreeTextBoxControls.AutoConfigure.All;
				this.Melvovex_StarCRM_Info.DesignModeCss=Session["Css"].ToString();
				// Any mode value other than "add" falls into the edit branch.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加知识库记录";
					this.BtPrint.Enabled=false;
					this.Btcopy.Enabled=false;
					// Both add and edit disable submit for the "只读用户" role; AddData and EditData
					// repeat the role check on the server side.
					this.BtSubmit.Enabled=!GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户");
				}
				else
				{
					BtSubmit.Text="修改知识库记录";
					Panel3.Visible=true;
					if(Request.QueryString["id"]!="")
					{
						ReadData();
						if (this.Locked.Checked)
						{
							this.BtSubmit.Enabled=false;
						}
					}
					// This check runs after ReadData, so for these roles it overrides whatever
					// state the lock check left on the submit button.
					if((GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员")))
					{
						this.Btcopy.Enabled=false;
						this.BtSubmit.Enabled=false;
					}
				}
			}
		}

		#region Web Form Designer generated code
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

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
			// Both add and edit are skipped while validation fails, and the errors stay in
			// DGValidate.
			if(!ValidateCustom())
			{
				return;
			}
			if(Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Class.Text,Melvovex_StarCRM_Prior.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N",this.Locked.Checked?"Y":"N",this.DeleteFlag.Checked?"Y":"N");
			}
			else
			{
				// The key is parsed from the Id text box that ReadData filled.
				EditData(Convert.ToInt32(Melvovex_StarCRM_Id.Text),Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Class.Text,Melvovex_StarCRM_Prior.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N",this.Locked.Checked?"Y":"N",this.DeleteFlag.Checked?"Y":"N");
			}
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
			//打印信息
		{
			DataTable myPrintInfo=new DataTable();
			myPrintInfo.Columns.Add(new DataColumn("描述",typeof(string)));
			myPrintInfo.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow oneRow;
			// Each field becomes one label/value row only when its text is non-empty, so the
			// printed table has between zero and six rows.
			if(this.Melvovex_StarCRM_Id.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="编号";
				oneRow[1]=Melvovex_StarCRM_Id.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			if(this.Melvovex_StarCRM_Name.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="主题";
				oneRow[1]=Melvovex_StarCRM_Name.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			if(this.Melvovex_StarCRM_Class.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="类别";
				oneRow[1]=Melvovex_StarCRM_Class.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			if(this.Melvovex_StarCRM_Prior.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="重要性";
				oneRow[1]=Melvovex_StarCRM_Prior.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			if(this.Melvovex_StarCRM_Department.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="所在部门";
				oneRow[1]=Melvovex_StarCRM_Department.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			if(this.Melvovex_StarCRM_Info.Text!="")
			{
				oneRow=myPrintInfo.NewRow();
			
				oneRow[0]="知识内容";
				oneRow[1]=Melvovex_StarCRM_Info.Text;
				myPrintInfo.Rows.Add(oneRow);			
			}
			// The table and title are handed over through Session for the print page to read.
			Session["PrintInfo"]=myPrintInfo;
			Session["title"]="知识库管理";
			// Index 0 of PrintList goes to the plain print page, and any other index goes to the
			// Word page.
			if( this.PrintList.SelectedIndex==0){
		
				Response.Redirect("../include/PrintInfo.aspx");
			}else{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Knowledge.aspx");
		}
		
		private void ReadData()
		{
			string select="";
			try
			{
				//取得记录ID
				int melvovex_StarCRM_Id=Convert.ToInt32(Request.QueryString["id"]);
				select="select * from  [Melvovex_StarCRM_Knowledge] where  Melvovex_StarCRM_Id="+melvovex_StarCRM_Id;
				ADOHelper myHelper=new ADOHelper();
						
				OleDbDataReader myDataReader=myHelper.ExecuteRead(select);
				// If several rows match, the last one's values remain in the controls; if none
				// match, the controls are left unchanged.
				while (myDataReader.Read())
				{
						Melvovex_StarCRM_Id.Text=myDataReader["Melvovex_StarCRM_Id"].ToString();
						Melvovex_StarCRM_Name.Text=myDataReader["Melvovex_StarCRM_Name"].ToString();
						Melvovex_StarCRM_Class.Text=myDataReader["Melvovex_StarCRM_Class"].ToString();
						Melvovex_StarCRM_Prior.Text=myDataReader["Melvovex_StarCRM_Prior"].ToString();
						Melvovex_StarCRM_Department.Text=myDataReader["Melvovex_StarCRM_Department"].ToString();
						Melvovex_StarCRM_Info.Text=myDataReader["Melvovex_StarCRM_Info"].ToString();
						
						// Only the exact string "Y" checks a box, and any other stored value,
						// including empty, leaves it unchecked.
						if("Y"==myDataReader["DeleteFlag"].ToString())
						{
							DeleteFlag.Checked=true;
						}
						else
						{
							DeleteFlag.Checked=false;
						}

						if("Y"==myDataReader["Melvovex_StarCRM_IsPublic"].ToString())
						{
							Melvovex_StarCRM_IsPublic.Checked=true;
						}
						else
						{
							Melvovex_StarCRM_IsPublic.Checked=false;
						}
						if("Y"==myDataReader["Locked"].ToString())
						{
							this.Locked.Checked=true;
						}
						else
						{
							this.Locked.Checked=false;
						}
				}
				myDataReader.Close();
				myHelper.Dispose();
			}
			catch(Exception eR)
			{
				// A failed read or parse shows the exception message in Msg instead of throwing.
				Msg.Text=eR.Message;			
			}

		}

		private static string SqlText(string value)
		{
			// The value goes inside single-quoted SQL literals, so each quote is doubled, for
			// example O'Neil becomes O''Neil. A null value becomes an empty literal.
			return value==null?"":value.Replace("'","''");
		}

		/// <summary>
		/// Reads the stored Locked flag at the time of the call, so a lock set after the page
		/// loaded still blocks an edit. A missing row returns false.
		/// </summary>
		private static bool IsLockedRecord(int melvovex_StarCRM_Id)
		{
			bool locked=false;
			ADOHelper myHelper=new ADOHelper();
			OleDbDataReader myDataReader=myHelper.ExecuteRead("select Locked from [Melvovex_StarCRM_Knowledge] where Melvovex_StarCRM_Id="+melvovex_StarCRM_Id);
			while (myDataReader.Read())
			{
				if("Y"==myDataReader["Locked"].ToString())
				{
					locked=true;
				}
			}
			myDataReader.Close();
			myHelper.Dispose();
			return locked;
		}
		
		private void AddData(string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Class, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic, string Locked, string DeleteFlag)
		{
			// AddData is also called by Btcopy_Click, which has already rejected this role.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
			{
				Msg.Text="只读用户不能添加记录";
				return;
			}
			ADOHelper myHelper=new ADOHelper();
			// No key column is written, and all eight values, flags included, are inserted as
			// quoted strings.
			string sql="insert into Melvovex_StarCRM_Knowledge(" +
				"Melvovex_StarCRM_Name" +
				",Melvovex_StarCRM_Class" +
				",Melvovex_StarCRM_Prior" +
				",Melvovex_StarCRM_Department" +
				",Melvovex_StarCRM_Info" +
				",Melvovex_StarCRM_IsPublic" +
				",Locked" +
				",DeleteFlag) " +
				"values ('"+
				SqlText(Melvovex_StarCRM_Name)+
				"','"+SqlText(Melvovex_StarCRM_Class)+
				"','"+SqlText(Melvovex_StarCRM_Prior)+
				"','"+SqlText(Melvovex_StarCRM_Department)+
				"','"+SqlText(Melvovex_StarCRM_Info)+
				"','"+SqlText(Melvovex_StarCRM_IsPublic)+
				"','"+SqlText(Locked)+
				"','"+SqlText(DeleteFlag)+
				"')";
			
			myHelper.ExecuteUpdate(sql);
			myHelper.Dispose();
			// When AddData is reached through the copy button, this message is replaced by the
			// copy message.
			Msg.Text="已成功添加记录";
		}
		
		private void EditData(int Melvovex_StarCRM_Id,string Melvovex_StarCRM_Name, string Melvovex_StarCRM_Class, string Melvovex_StarCRM_Prior, string Melvovex_StarCRM_Department, string Melvovex_StarCRM_Info, string Melvovex_StarCRM_IsPublic, string Locked, string DeleteFlag)
		{
			// Unlike add, edit also refuses the "录入员" role.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			// The stored flag is tested, not the checkbox, so a locked record is refused even when
			// the submitted form clears Locked. The form therefore cannot unlock a record.
			if(IsLockedRecord(Melvovex_StarCRM_Id))
			{
				Msg.Text="该记录已锁定，不能修改";
				return;
			}
			ADOHelper myHelper=new ADOHelper();
			string sql="update Melvovex_StarCRM_Knowledge set " +
					"Melvovex_StarCRM_Name='"+
					SqlText(Melvovex_StarCRM_Name)+
					"',Melvovex_StarCRM_Class='"+SqlText(Melvovex_StarCRM_Class)+
					"',Melvovex_StarCRM_Prior='"+SqlText(Melvovex_StarCRM_Prior)+
					"',Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+
					"',Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+
					"',Melvovex_StarCRM_IsPublic='"+SqlText(Melvovex_StarCRM_IsPublic)+
					"',Locked='"+SqlText(Locked)+
					"',DeleteFlag='"+SqlText(DeleteFlag)+
					"' where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			myHelper.ExecuteUpdate(sql);
			myHelper.Dispose();
			Msg.Text="已成功修改记录";
		}

		private bool ValidateCustom()
		{
			ArrayList al=new ArrayList();
			// Only the subject field is checked, and only for being non-empty.
			al.Add(new ValidateInfo("主题",this.Melvovex_StarCRM_Name.Text,WebOCRM.include.CheckType.IsNotEmpty));
			DataTable detail=Validator.ValidateList(al);
			if(detail.Rows.Count>0)
			{
				// Validator returns one row per failed rule, and those rows are shown in the grid.
				this.DGValidate.DataSource=detail.DefaultView;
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

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
			{
				return;
			}
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			// A copy is inserted as a new record with the form's current values, but Locked is
			// forced to "N" so the copy can be edited.
			AddData(Melvovex_StarCRM_Name.Text,Melvovex_StarCRM_Class.Text,Melvovex_StarCRM_Prior.Text, Melvovex_StarCRM_Department.Text, Melvovex_StarCRM_Info.Text,this.Melvovex_StarCRM_IsPublic.Checked?"Y":"N","N",this.DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
		}
	}
}
