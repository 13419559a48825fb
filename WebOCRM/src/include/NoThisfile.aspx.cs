/*
 * Declares a page class whose only behavior is wiring Page_Load, which has an empty body, to the
 * Load event during OnInit.
 */
namespace WebOCRM.include{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Web.Security;	// 引用表單驗證
	/// <summary>
	///	NoThisfile 的摘要描述。
	/// </summary>
	public class NoThisfile : System.Web.UI.Page{ 
		private void Page_Load(object sender, System.EventArgs e){           
         }

		#region Web Form 設計工具產生的程式碼
		protected override void OnInit(EventArgs e){
			//
			// 設計工具需要此呼叫。
			//
			InitializeComponent();
			// InitializeComponent runs first so the Load handler is attached before the base class
			// goes on to raise Load.
			base.OnInit(e);
		}
		
		/// <summary>
		///		設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		///		這個方法的內容。
		/// </summary>
		private void InitializeComponent(){    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
