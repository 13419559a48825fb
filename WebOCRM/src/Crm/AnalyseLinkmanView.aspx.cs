namespace WebOCRM.Crm
{
	/// <summary>
	/// AnalyseLinkmanView 的摘要说明。
	/// </summary>
	public class AnalyseLinkmanView : System.Web.UI.Page
	{
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
	}

	#region Web 窗体设计器生成的代码
	override protected void OnInit(System.EventArgs e)
	{
	
		// InitializeComponent runs before base.OnInit so the Load handler is attached before Load
		// can fire.
		InitializeComponent();
		base.OnInit(e);
	}
	
	/// <summary>
	/// 设计器支持所需的方法 - 不要使用代码编辑器修改
	/// 此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{  
		this.Load += new System.EventHandler(this.Page_Load);
	}
	#endregion
	}
}
