/*
 * Sends the DataGrid bound to the session's "exword" data as an HTML document that is labelled for
 * Word.
 */
namespace WebOCRM.include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;


	/// <summary>
	///		Summary description for exportWord.
	/// </summary>
	public class ExportWord : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Discards anything already buffered so only the rendered page reaches the client.
				Response.Clear();
			
				DataGrid1.DataSource = Session["exword"];
				DataGrid1.DataBind();
				
				
				
				Response.ContentType = "application/vnd.ms-word";
				Response.AddHeader("Content-Disposition", "inline; filename=MyDoc.doc");

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				System.IO.StringWriter stringWrite = new System.IO.StringWriter(sb);
				System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
				// DataBind must come before this, because the page is rendered into a string here.
				this.Render(htmlWrite);
				htmlWrite.Close();
				stringWrite.Close();
				Response.Write(sb.ToString());
				Session["exword"]=null;
				// Ends the response so the normal render stage does not write the page a second
				// time.
				Response.End();
			}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
