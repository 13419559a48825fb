using System;
using System.Data;
using System.Web.UI.WebControls;

using WebOCRM.include;
namespace WebOCRM.Storehouse
{
	/// <summary>
	/// 供应商列表：不在回收站中、公开或属于本部门的供应商。
	/// </summary>
	public class Provide : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		#region 绑定数据源
		private void BindDbGrid()
		{
			DataSet ds=new ADOHelper().ExecuteGet("select * from Melvovex_StarCRM_Provide where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department=?) order by Melvovex_StarCRM_Id desc",Session["Department"].ToString());
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				BindDbGrid();
			}
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ProvideEdit.aspx?mode=add");
		}
	}
}
