/*
 * On first load, shows a title, taken from the title query value or else from Session["title"],
 * above a grid bound to what Session["PrintInfo"] holds.
 */
namespace WebOCRM.include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	/// <summary>
	///		打印信息：显示标题和 Session["PrintInfo"] 中的表（描述/对应值）。
	/// </summary>
	public class PrintInfo : System.Web.UI.Page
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
					// Session returns an object, and Convert.ToString turns a missing one into "".
					title = Convert.ToString(Session["title"]);
				}
				LabTitle.Text = title;
				// The session value has to be something DataGrid can bind, such as a DataTable.
				DataGrid1.DataSource = Session["PrintInfo"];
				DataGrid1.DataBind();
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
