/*
 * Shows or hides panels of a settings page, each button toggling one panel's Visible state, which
 * is kept across postbacks in view state.
 */
namespace WebOCRM.Employee
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		EmployeConfig 的摘要说明。
	/// </summary>
	public class EmployeConfig : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.Panel Panel6;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=!Panel2.Visible;
		}
		

		/// <summary>
		/// The numbers cross here: Button4 toggles Panel3, and Button3 below toggles Panel4.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Panel4.Visible=!Panel4.Visible;
		}
	}
}
