/*
 * On a click, checks the trimmed name and the password through Employee.Login, copies the
 * employee's settings into Session, marks the employee online and redirects to Main.htm. Other
 * pages read these keys, such as Name, Department, RightCode and PageSizeB, and throw when they
 * are missing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace WebOCRM
{
	/// <summary>
	/// 登录：checks the name and password, puts the employee's settings into Session and opens the
	/// main frameset.
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Name;
		protected System.Web.UI.WebControls.TextBox PassWord;
		protected System.Web.UI.WebControls.Button BtLogin;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.BtLogin.Click += new System.EventHandler(this.BtLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void BtLogin_Click(object sender, System.EventArgs e)
		{
			WebOCRM.Employee.Employee em = new WebOCRM.Employee.Employee();
			// Only the name is trimmed, not the password. A result of 0 counts as a failed login
			// and writes nothing to Session.
			if (em.Login(Melvovex_StarCRM_Name.Text.Trim(), PassWord.Text) == 0)
			{
				Msg.Text = "用户名或密码错误！";
				return;
			}
			Session["Name"] = em.Name;
			Session["RoleCode"] = em.RoleCode;
			Session["RightCode"] = em.RightCode;
			Session["Department"] = em.Department;
			Session["Css"] = em.Css;
			Session["PageSizeB"] = em.PageSizeB;
			Session["PageSizeS"] = em.PageSizeS;
			Session["NavType"] = em.NavType;
			// Redirect ends the response, so the online flag has to be written before it.
			SetOnline(em.EmployeeCode);
			Response.Redirect("Main.htm");
		}

		/// <summary>
		/// 标记在线：Employee/WhoOnLine lists the employees whose IsOnline is Y.
		/// </summary>
		private void SetOnline(string EmployeeCode)
		{
			new WebOCRM.include.ADOHelper().ExecuteUpdate("update Melvovex_StarCRM_Employee set IsOnline='Y' where Melvovex_StarCRM_Id=?", EmployeeCode);
		}
	}
}
