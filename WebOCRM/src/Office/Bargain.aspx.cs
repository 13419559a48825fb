/*
 * Lists contracts outside the recycle bin that are public or belong to the user's department,
 * newest id first, in a paged grid. The grid is rebound on each page change, and the add button
 * opens BargainEdit.aspx in add mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class Bargain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void BindDbGrid()
		{
			string strSQL="select * from Melvovex_StarCRM_Bargain where DeleteFlag='N' and (Melvovex_StarCRM_IsPublic='Y' or Melvovex_StarCRM_Department=?)";
			//从客户页面进入时只列出甲方或乙方是该客户的合同
			string client=Request.QueryString["Client"];
			// After the department, the client binds three times: once to the null test and once
			// for each party. With no Client in the URL it is null, the test is true and contracts
			// of every party pass.
			strSQL=strSQL+" and (? is null or Melvovex_StarCRM_A=? or Melvovex_StarCRM_B=?)";
			strSQL=strSQL+" order by Melvovex_StarCRM_Id desc";
			DataSet objDataSet=new ADOHelper().ExecuteGet(strSQL,Session["Department"].ToString(),client,client,client);
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			DataGrid1.DataSource=objDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				BindDbGrid();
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
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("BargainEdit.aspx?mode=add");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}
	}
}
