/*
 * ASP.NET Web Forms page that adds, edits, copies and prints one training lecture row of table
 * Melvovex_StarCRM_ChairTalk. The query string value "mode" chooses the path: "add" prepares an
 * empty form, and any other value loads the row named by "id" through ReadData. Submit and copy
 * first pass ValidateCustom, then turn the form into plain SQL text for AddData or EditData, which
 * run it through ADOHelper. Print copies the non-empty fields into a DataTable in session and
 * redirects to a shared print page. Session keys Css, Department and RoleCode are read directly,
 * and role codes "只读用户" and "录入员" block editing and copying.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using WebOCRM.include;

namespace WebOCRM.Office
{
	/// <summary>
	/// TrainEdit 的摘要说明。
	/// </summary>
	public class TrainEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Record key shown on the form; EditData parses it with Convert.ToInt32, so in edit mode
		/// it relies on ReadData having filled it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;		
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_ChairMan;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_StartTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Address;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Pay;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		/// <summary>
		/// Stored as "Y" or "N" in the database; ReadData checks the box only when the column
		/// equals "Y".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_EndTime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_JionMan;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Index 0 redirects printing to PrintInfo.aspx, and any other index to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Grid of failed validation rules, shown only while ValidateCustom finds failures.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first request, because on postbacks the controls hold the user's
			// posted values and reloading would overwrite them.
			if(!IsPostBack)
			{
				// Session["Css"] must exist, since calling ToString on a missing session value
				// throws.
				Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
				// Any mode other than "add", including no mode at all, is handled as edit.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加培训记录";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					Melvovex_StarCRM_Department.Text = Session["Department"].ToString();
				}
				else
				{
					BtSubmit.Text="修改培训记录";
					Panel3.Visible=true;
					// A missing "id" yields null, which is not equal to "", so ReadData still runs
					// and its TryParse then produces 0.
					if(Request.QueryString["id"]!="")
					{
						ReadData();
					}
					// Disabling the buttons only changes the page; EditData and Btcopy_Click
					// repeat the same role check when they run.
					if(GlobalWebData.IsIn(Session["RoleCode"].ToString(), "只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(), "录入员"))
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}
				}
				// The time buttons are shown only for a non-empty time, and this runs after
				// ReadData so edit mode sees the loaded values.
				ImageButton1.Visible = (Melvovex_StarCRM_StartTime.Text !="");
				ImageButton2.Visible = (Melvovex_StarCRM_EndTime.Text !="");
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
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Toggles the panel on each click; the visible state carries across postbacks.
			Panel3.Visible = !Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Nothing is written unless every rule in ValidateCustom passes.
			if(!ValidateCustom())
				return;
			if(Request.QueryString["mode"]=="add")
			{
				AddData(
					Melvovex_StarCRM_Name.Text,
					Melvovex_StarCRM_ChairMan.Text,
					Melvovex_StarCRM_Address.Text,
					Melvovex_StarCRM_JionMan.Text,
					Melvovex_StarCRM_StartTime.Text,
					Melvovex_StarCRM_EndTime.Text,
					Melvovex_StarCRM_Pay.Text == ""? 0 : Convert.ToDouble(Melvovex_StarCRM_Pay.Text),
					Melvovex_StarCRM_Info.Text,
					Melvovex_StarCRM_Department.Text,
					Melvovex_StarCRM_IsPublic.Checked == true? "Y" : "N",
					this.DeleteFlag.Checked == true ? "Y" : "N"
					);
			}
			else
			{
				// Same argument mapping as the add path, plus the key from Melvovex_StarCRM_Id
				// that selects the row to update.
				EditData(
					Convert.ToInt32(Melvovex_StarCRM_Id.Text),
					Melvovex_StarCRM_Name.Text,
					Melvovex_StarCRM_ChairMan.Text,
					Melvovex_StarCRM_Address.Text,
					Melvovex_StarCRM_JionMan.Text,
					Melvovex_StarCRM_StartTime.Text,
					Melvovex_StarCRM_EndTime.Text,
					Melvovex_StarCRM_Pay.Text == ""? 0 : Convert.ToDouble(Melvovex_StarCRM_Pay.Text),
					Melvovex_StarCRM_Info.Text,
					Melvovex_StarCRM_Department.Text,
					Melvovex_StarCRM_IsPublic.Checked == true? "Y" : "N",
					this.DeleteFlag.Checked == true ? "Y" : "N"
					);
			}
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// Two string columns: a description label and its value.
			DataTable dt = new DataTable();
			dt.Columns.Add(new DataColumn("描述",System.Type.GetType("System.String")));
			dt.Columns.Add(new DataColumn("对应值",System.Type.GetType("System.String")));
			DataRow dr;
			// Each field adds a row only when it is non-empty, so the table holds between zero and
			// ten rows in this fixed order.
			if (Melvovex_StarCRM_Id.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "编号";
				dr[1] = Melvovex_StarCRM_Id.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Name.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "讲座名称";
				dr[1] = Melvovex_StarCRM_Name.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_ChairMan.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "讲师";
				dr[1] = Melvovex_StarCRM_ChairMan.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Address.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "地点";
				dr[1] = Melvovex_StarCRM_Address.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_JionMan.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "参与人员";
				dr[1] = Melvovex_StarCRM_JionMan.Text;
				dt.Rows.Add(dr);
			}
			if (this.Melvovex_StarCRM_StartTime.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "开始时间";
				dr[1] = Melvovex_StarCRM_StartTime.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_EndTime.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "结束时间";
				dr[1] = Melvovex_StarCRM_EndTime.Text;
				dt.Rows.Add(dr);
			}
			if (this.Melvovex_StarCRM_Pay.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "讲座费用";
				dr[1] = Melvovex_StarCRM_Pay.Text;
				dt.Rows.Add(dr);
			}
			if (this.Melvovex_StarCRM_Department.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "所在部门";
				dr[1] = Melvovex_StarCRM_Department.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_StarCRM_Info.Text!="")
			{
				dr = dt.NewRow();
				dr[0] = "讲座内容";
				dr[1] = Melvovex_StarCRM_Info.Text;
				dt.Rows.Add(dr);
			}
			// The print pages read these two session keys; the table stays in session after the
			// redirect.
			Session["PrintInfo"] = dt;
			Session["title"] = "培训讲座记录";
			// Response.Redirect ends the current request, so nothing after the chosen branch runs.
			if(this.PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Returns to the list page without saving anything.
			Response.Redirect("Train.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}


		#region 数据库操作函数
		private void ReadData()
		{
			string sql = "";
			string id = Request.QueryString["id"];
			int idValue;
			// TryParse leaves idValue at 0 when the text is null or not an integer, so only an
			// integer is ever joined into the SQL.
			int.TryParse(id, out idValue);
									
			sql = "select * from  [Melvovex_StarCRM_ChairTalk] where  Melvovex_StarCRM_Id="+idValue;

			try
			{
				ADOHelper ad=new ADOHelper();

				System.Data.OleDb.OleDbDataReader dataRead = ad.ExecuteRead(sql);
				// Copies every returned row into the controls, so the last row wins; when no row
				// matches, the controls keep their previous values.
				while(dataRead.Read())
				{
					Melvovex_StarCRM_Id.Text=dataRead["Melvovex_StarCRM_Id"].ToString();
					Melvovex_StarCRM_Name.Text = dataRead["Melvovex_StarCRM_Name"].ToString();
					Melvovex_StarCRM_ChairMan.Text = dataRead["Melvovex_StarCRM_ChairMan"].ToString();
					Melvovex_StarCRM_StartTime.Text = dataRead["Melvovex_StarCRM_StartTime"].ToString();
					Melvovex_StarCRM_Address.Text = dataRead["Melvovex_StarCRM_Address"].ToString();
					Melvovex_StarCRM_Pay.Text = dataRead["Melvovex_StarCRM_Pay"].ToString();
					Melvovex_StarCRM_Department.Text = dataRead["Melvovex_StarCRM_Department"].ToString();
					Melvovex_StarCRM_EndTime.Text = dataRead["Melvovex_StarCRM_EndTime"].ToString();
					Melvovex_StarCRM_JionMan.Text = dataRead["Melvovex_StarCRM_JionMan"].ToString();
					Melvovex_StarCRM_Info.Text = dataRead["Melvovex_StarCRM_Info"].ToString();
					// Any value other than "Y", including a database null whose ToString is empty,
					// clears the box.
					if("Y"==dataRead["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked = true;
					}else
					{
						DeleteFlag.Checked = false;
					}
					if("Y"==dataRead["Melvovex_StarCRM_IsPublic"].ToString())
					{
						Melvovex_StarCRM_IsPublic.Checked = true;
					}else
					{
						Melvovex_StarCRM_IsPublic.Checked = false;
					}
				}		
				dataRead.Close();
				ad.Dispose();
			}				
			catch(System.Exception ee)
			{
				// Any read or connection error is shown in Msg and the page still renders, with
				// the fields left unfilled.
				Msg.Text = ee.Message;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside one quoted SQL literal, for example
		/// it's becomes it''s; null is returned as null and joins as empty text.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void AddData(
			string Melvovex_StarCRM_Name,
			string Melvovex_StarCRM_ChairMan,
			string Melvovex_StarCRM_Address,
			string Melvovex_StarCRM_JionMan,
			string Melvovex_StarCRM_StartTime,
			string Melvovex_StarCRM_EndTime,
			double Melvovex_StarCRM_Pay,
			string Melvovex_StarCRM_Info,
			string Melvovex_StarCRM_Department,
			string Melvovex_StarCRM_IsPublic,
			string DeleteFlag)
		{
			ADOHelper ad=new ADOHelper();
			// The column list and the values must stay in the same order. Only the fee is written
			// without quotes, as a number such as 120.5, and all other values are quoted text.
			string sql = "insert into Melvovex_StarCRM_ChairTalk(" +
				"Melvovex_StarCRM_Name," +
				"Melvovex_StarCRM_ChairMan," +
				"Melvovex_StarCRM_Address," +
				"Melvovex_StarCRM_JionMan," +
				"Melvovex_StarCRM_StartTime," +
				"Melvovex_StarCRM_EndTime," +
				"Melvovex_StarCRM_Pay," +
				"Melvovex_StarCRM_Info," +
				"Melvovex_StarCRM_Department," +
				"Melvovex_StarCRM_IsPublic," +
				"DeleteFlag) values ('" +
				SqlText(Melvovex_StarCRM_Name)+"','" +
				SqlText(Melvovex_StarCRM_ChairMan)+ "','" +
				SqlText(Melvovex_StarCRM_Address)+"','" +
				SqlText(Melvovex_StarCRM_JionMan)+"','" +
				SqlText(Melvovex_StarCRM_StartTime)+"','" +
				SqlText(Melvovex_StarCRM_EndTime)+"'," +
				Melvovex_StarCRM_Pay+",'" +
				SqlText(Melvovex_StarCRM_Info)+"','"+
				SqlText(Melvovex_StarCRM_Department)+ "','"+
                SqlText(Melvovex_StarCRM_IsPublic) + "','" +
                SqlText(DeleteFlag)+"')";

			// No try block here, so a database error propagates to the page, and the success
			// message is set only after the update returns.
			ad.ExecuteUpdate(sql);
			ad.Dispose();	
			Msg.Text = "已成功添加记录";
		}
		private void EditData(
			int Melvovex_StarCRM_Id,
			string Melvovex_StarCRM_Name,
			string Melvovex_StarCRM_ChairMan,
			string Melvovex_StarCRM_Address,
			string Melvovex_StarCRM_JionMan,
			string Melvovex_StarCRM_StartTime,
			string Melvovex_StarCRM_EndTime,
			double Melvovex_StarCRM_Pay,
			string Melvovex_StarCRM_Info,
			string Melvovex_StarCRM_Department,
			string Melvovex_StarCRM_IsPublic,
			string DeleteFlag)
		{
			// Server-side role check, so a disabled button cannot be bypassed by posting the form
			// directly.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权修改该记录";
				return;
			}
			ADOHelper ad=new ADOHelper();
			// Rewrites every editable column of the single row whose key equals the integer
			// Melvovex_StarCRM_Id.
			string sql = "update Melvovex_StarCRM_ChairTalk set " +
				"Melvovex_StarCRM_Name='" + SqlText(Melvovex_StarCRM_Name)+"'," +
				"Melvovex_StarCRM_ChairMan='"+SqlText(Melvovex_StarCRM_ChairMan)+"'," +
				"Melvovex_StarCRM_StartTime='"+SqlText(Melvovex_StarCRM_StartTime)+"'," +
				"Melvovex_StarCRM_EndTime='"+SqlText(Melvovex_StarCRM_EndTime)+"'," +
				"Melvovex_StarCRM_Address='"+SqlText(Melvovex_StarCRM_Address)+"'," +
				"Melvovex_StarCRM_JionMan='"+SqlText(Melvovex_StarCRM_JionMan)+"'," +
				"Melvovex_StarCRM_Pay="+Melvovex_StarCRM_Pay +"," +
				"Melvovex_StarCRM_Department='"+SqlText(Melvovex_StarCRM_Department)+ "'," +
				"Melvovex_StarCRM_Info='"+SqlText(Melvovex_StarCRM_Info)+"'," +
                "Melvovex_StarCRM_IsPublic='" + SqlText(Melvovex_StarCRM_IsPublic) + "'," +
                                "DeleteFlag='"+SqlText(DeleteFlag)+ "' " +
				"where Melvovex_StarCRM_Id="+Melvovex_StarCRM_Id+"";
			ad.ExecuteUpdate(sql);
			ad.Dispose();	
			Msg.Text = "已成功修改记录";

		}

		#endregion

		
		/// <summary>
		/// Collects one rule per field, and Validator.ValidateList returns a table with a row for
		/// each failure. Any failure binds that table to DGValidate and returns false; otherwise
		/// the grid is hidden and the method returns true.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList vList = new System.Collections.ArrayList();
			vList.Add(new ValidateInfo("讲座名称",this.Melvovex_StarCRM_Name.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("讲座开始时间",this.Melvovex_StarCRM_StartTime.Text ,CheckType.IsDate));
			vList.Add(new ValidateInfo("讲座结束时间",this.Melvovex_StarCRM_EndTime.Text,CheckType.IsDate));
			vList.Add(new ValidateInfo("讲座费用",this.Melvovex_StarCRM_Pay.Text,CheckType.IsDecimal));

			DataTable failList = Validator.ValidateList(vList);
			if(failList.Rows.Count>0)
			{
				DGValidate.DataSource=failList.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			DGValidate.Visible=false;
			return true;
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the start time, wrapped in single quotes, as the StrTime query value to
			// TimePast.aspx.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_StarCRM_StartTime.Text+"'");	

		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as ImageButton1_Click but for the end time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_StarCRM_EndTime.Text+"'");	
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			// Copying inserts the current form contents as a new row through AddData; the key in
			// Melvovex_StarCRM_Id is not part of that insert.
			if(!ValidateCustom())
				return;
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户")||GlobalWebData.IsIn(Session["RoleCode"].ToString(),"录入员"))
			{
				Msg.Text="无权复制该记录";
				return;
			}
			AddData(
				Melvovex_StarCRM_Name.Text,
				Melvovex_StarCRM_ChairMan.Text,
				Melvovex_StarCRM_Address.Text,
				Melvovex_StarCRM_JionMan.Text,
				Melvovex_StarCRM_StartTime.Text,
				Melvovex_StarCRM_EndTime.Text,
				Melvovex_StarCRM_Pay.Text == ""? 0 : Convert.ToDouble(Melvovex_StarCRM_Pay.Text),
				Melvovex_StarCRM_Info.Text,
				Melvovex_StarCRM_Department.Text,
				Melvovex_StarCRM_IsPublic.Checked == true? "Y" : "N",
				this.DeleteFlag.Checked == true ? "Y" : "N"
				);
			// Replaces the add message that AddData has just written to Msg.
			Msg.Text = "已成功复制记录";
		}
	}
}
