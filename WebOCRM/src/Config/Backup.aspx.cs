/*
 * Lets users with the 系统管理员 right back up the StarOCRM database with SQL Server's BACKUP DATABASE
 * command. The target file path is typed into TextBox1, and the outcome is shown in Msg.
 */
namespace WebOCRM.Config
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebOCRM.include;

	/// <summary>
	///		Backup 的摘要说明。
	/// </summary>
	public class Backup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Button1.Enabled=false;
			// The button is enabled only when GlobalWebData.IsIn finds 系统管理员 in the session's
			// RightCode.
			if (GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{	Button1.Enabled=true;       }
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The right is checked again on the server, so the backup does not rely on the
			// disabled button alone.
			if (!GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				Msg.Text="无权备份数据库";
				return;
			}
			include.ADOHelper CrmObjADO = new include.ADOHelper();
			string Path=TextBox1.Text;
			// Single quotes are doubled so the path stays inside the string literal, e.g.
			// C:\a'b.bak becomes 'C:\a''b.bak'.
			string sqlStr="BACKUP DATABASE StarOCRM TO DISK = '"+Path.Replace("'","''")+"'";
			CrmObjADO.ExecuteUpdate(sqlStr);
			CrmObjADO.Dispose();
			// Set only after ExecuteUpdate has returned.
			Msg.Text="已成功备份！";
		}
	}
}
