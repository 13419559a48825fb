/*
 * Shows one employee's record and, for a 系统管理员, saves it or adds a new employee. Without mode=add,
 * Page_Load loads the StrName employee (or the logged-in one) through ReadData, hides Panel1 and
 * shows Panel2, the password change, only on one's own record. With mode=add it hides Panel2 and
 * starts both page sizes at 10. BtSubmit_Click runs ValidateCustom and then an insert or update,
 * and BtPassWord_Click changes the password. Both report failed checks through ShowErrors into
 * DGValidate.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using WebOCRM.include;

namespace WebOCRM.Employee
{
	/// <summary>
	/// 员工资料：StrName 指定的员工（不带时为本人）。系统管理员可保存资料、新增员工（mode=add）；本人可修改密码。
	/// </summary>
	public class EmployeeEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Id;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Department;
		protected System.Web.UI.WebControls.TextBox RoleCode;
		protected System.Web.UI.WebControls.TextBox RightCode;
		protected System.Web.UI.WebControls.TextBox PageSizeB;
		protected System.Web.UI.WebControls.TextBox PageSizeS;
		protected System.Web.UI.WebControls.DropDownList NavType;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox PassWord;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.TextBox OldPassWord;
		protected System.Web.UI.WebControls.TextBox NewPassWord;
		protected System.Web.UI.WebControls.Button BtPassWord;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// The query string stays in the URL on postback, so BtSubmit_Click and
				// ValidateCustom read mode again to choose between insert and update.
				if (Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加员工";
					PageSizeB.Text="10";
					PageSizeS.Text="10";
					Panel2.Visible=false;
				}
				else
				{
					BtSubmit.Text="保存";
					Panel1.Visible=false;
					string name=Request.QueryString["StrName"];
					if (name==null || name=="")
					{
						// Session["Name"] is set at login; without it ToString throws here, as do
						// the RightCode reads below.
						name=Session["Name"].ToString();
					}
					// On a miss the fields stay empty and saving is turned off.
					if (!ReadData(name))
					{
						Msg.Text="没有这个员工";
						BtSubmit.Enabled=false;
					}
					Panel2.Visible=(Session["Name"].ToString()==Melvovex_StarCRM_Name.Text);
				}
				// Hiding the button only changes the display; BtSubmit_Click checks the right
				// again on the server before it writes.
				BtSubmit.Visible=GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.BtPassWord.Click += new System.EventHandler(this.BtPassWord_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 读取员工资料到编辑窗口，找到时返回true
		/// </summary>
		private bool ReadData(string name)
		{
			bool found=false;
			DataSet ds=new ADOHelper().ExecuteGet("select * from Melvovex_StarCRM_Employee where Melvovex_StarCRM_Name=?",name);
			// If more than one row has the name, each row overwrites the fields in turn and the
			// last one returned wins.
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				found=true;
				Melvovex_StarCRM_Id.Text=dr["Melvovex_StarCRM_Id"].ToString();
				Melvovex_StarCRM_Name.Text=dr["Melvovex_StarCRM_Name"].ToString();
				Melvovex_StarCRM_Department.Text=dr["Melvovex_StarCRM_Department"].ToString();
				RoleCode.Text=dr["RoleCode"].ToString();
				RightCode.Text=dr["RightCode"].ToString();
				PageSizeB.Text=dr["PageSizeB"].ToString();
				PageSizeS.Text=dr["PageSizeS"].ToString();
				// Setting SelectedValue to a value not in the list throws
				// ArgumentOutOfRangeException, so a stored NavType that is not in the list leaves
				// the default choice.
				if (NavType.Items.FindByValue(dr["NavType"].ToString())!=null)
				{
					NavType.SelectedValue=dr["NavType"].ToString();
				}
				Melvovex_StarCRM_IsPublic.Checked=("Y"==dr["Melvovex_StarCRM_IsPublic"].ToString());
			}
			return found;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (!GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				Msg.Text="只有系统管理员可以保存员工资料";
				return;
			}
			if (!ValidateCustom())
			{
				return;
			}
			bool add=(Request.QueryString["mode"]=="add");
			// The ninth ? takes PassWord on insert and the Id on update, where it is the where
			// key, so an update never changes the password.
			string sql=add
				?"insert into Melvovex_StarCRM_Employee (Melvovex_StarCRM_Name,Melvovex_StarCRM_Department,RoleCode,RightCode,PageSizeB,PageSizeS,NavType,Melvovex_StarCRM_IsPublic,PassWord) values (?,?,?,?,?,?,?,?,?)"
				:"update Melvovex_StarCRM_Employee set Melvovex_StarCRM_Name=?,Melvovex_StarCRM_Department=?,RoleCode=?,RightCode=?,PageSizeB=?,PageSizeS=?,NavType=?,Melvovex_StarCRM_IsPublic=? where Melvovex_StarCRM_Id=?";
			new ADOHelper().ExecuteUpdate(sql,Melvovex_StarCRM_Name.Text.Trim(),Melvovex_StarCRM_Department.Text,RoleCode.Text,RightCode.Text,
				PageSizeB.Text.Trim(),PageSizeS.Text.Trim(),NavType.SelectedValue,Melvovex_StarCRM_IsPublic.Checked?"Y":"N",add?PassWord.Text:Melvovex_StarCRM_Id.Text);
			if (add)
			{
				// Response.Redirect ends the request here, so the message below is set only on
				// update; the redirect reloads the new record by its trimmed, URL-encoded name.
				Response.Redirect("EmployeeEdit.aspx?StrName="+Server.UrlEncode(Melvovex_StarCRM_Name.Text.Trim()));
			}
			Msg.Text="已成功修改记录";
		}

		private void BtPassWord_Click(object sender, System.EventArgs e)
		{
			// Only the employee's own record allows a password change; the name compared is the
			// one posted back in the form.
			if (Session["Name"].ToString()!=Melvovex_StarCRM_Name.Text)
			{
				return;
			}
			ArrayList al=new ArrayList();
			al.Add(new ValidateInfo("新密码",NewPassWord.Text,CheckType.IsNotEmpty));
			if (!ShowErrors(al))
			{
				return;
			}
			// The text shown is whatever EmployeePassWordChange returns for this Id and the two
			// passwords.
			Msg.Text=new WebOCRM.Employee.Employee().EmployeePassWordChange(Melvovex_StarCRM_Id.Text,OldPassWord.Text,NewPassWord.Text);
		}

		private bool ValidateCustom()
		{
			ArrayList al=new ArrayList();
			al.Add(new ValidateInfo("姓名",Melvovex_StarCRM_Name.Text,CheckType.IsNotEmpty));
			// Each page size gets two checks, but Validator fails an empty value only on
			// IsNotEmpty. So a blank field lists one error, and "abc" lists one IsInt error.
			al.Add(new ValidateInfo("大页行数",PageSizeB.Text,CheckType.IsNotEmpty));
			al.Add(new ValidateInfo("大页行数",PageSizeB.Text,CheckType.IsInt));
			al.Add(new ValidateInfo("小页行数",PageSizeS.Text,CheckType.IsNotEmpty));
			al.Add(new ValidateInfo("小页行数",PageSizeS.Text,CheckType.IsInt));
			if (Request.QueryString["mode"]=="add")
			{
				al.Add(new ValidateInfo("密码",PassWord.Text,CheckType.IsNotEmpty));
			}
			return ShowErrors(al);
		}

		/// <summary>
		/// Returns true when no check failed; otherwise binds the failed rows to DGValidate. The
		/// grid is hidden whenever the list is clean, so old errors vanish on the next good submit.
		/// </summary>
		private bool ShowErrors(ArrayList al)
		{
			DataTable dt=Validator.ValidateList(al);
			DGValidate.Visible=(dt.Rows.Count>0);
			if (dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				return false;
			}
			return true;
		}
	}
}
