namespace WebOCRM.include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	/// <summary>
	///		打印信息（Word）：同 PrintInfo，以 Word 文档发送。
	/// </summary>
	public class PrintInfoWord : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LabTitle;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				string title = Request.QueryString["title"];
				if (title == null || title == "")
				{
					title = Convert.ToString(Session["title"]);
				}
				LabTitle.Text = title;
				DataGrid1.DataSource = Session["PrintInfo"];
				DataGrid1.DataBind();

				Response.ContentType = "application/vnd.ms-word";
				Response.AddHeader("Content-Disposition", "inline; filename=MyDoc.doc");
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
