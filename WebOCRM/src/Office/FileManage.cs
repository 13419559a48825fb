/*
 * Lists every row of Melvovex_StarCRM_File as an HTML table placed into the allFiles element on
 * each request, postbacks included. Each row links to file.aspx with view, delete and download
 * modes for that file's id, and shows its size and content type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;

namespace WebOCRM.Office
{
	/// <summary>
	/// Summary description for FileManage.
	/// </summary>
	public class FileManage : System.Web.UI.Page
	{
		/// <summary>
		/// SELECT * is read by position below, so the table's columns must come in the order id,
		/// name, content type, size.
		/// </summary>
		protected const string CmdText="SELECT * FROM Melvovex_StarCRM_File";
		protected System.Web.UI.HtmlControls.HtmlGenericControl allFiles;
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, so the list reflects the table as it stands at load time.
			allFiles.InnerHtml=GetFilesFromDb();
		}

		private string GetFilesFromDb()
		{
			// 1024 is only the starting capacity; the builder grows as rows are appended.
			StringBuilder echoOutput=new StringBuilder(1024);
			echoOutput.Append("<table align=\"center\" width=\"95%\" border=\"0\" cellspacing=\"2\" cellpadding=\"2\">");
			echoOutput.Append("<tr><td width=\"40%\"><span class=\"dimColor\">Name</span></td>");
			echoOutput.Append("<td width=\"20%\" align=\"center\"><span class=\"dimColor\">Size</span></td>");
			echoOutput.Append("<td width=\"40%\" align=\"center\"><span class=\"dimColor\">Content Type</span></td></tr>");

			using (OleDbConnection cn=new OleDbConnection(ConfigurationSettings.AppSettings["ConnectionString"]))
				using(OleDbCommand cmd=new OleDbCommand(CmdText,cn))
					{
						cn.Open();
						// CloseConnection ties the connection's lifetime to the reader;
						// SingleResult asks for one result set.
						OleDbDataReader dr=cmd.ExecuteReader(CommandBehavior.CloseConnection|CommandBehavior.SingleResult);
						while(dr.Read())
							{
								// The typed getters throw if a column is not the expected type or
								// holds DBNull, so a row with a null name or content type stops
								// the listing.
								int		id=dr.GetInt32(0);
								string	name=dr.GetString(1);
								int		size=dr.GetInt32(3);
								string	type=dr.GetString(2);
								// For id 7 the three links are file.aspx?file_id=7 with mode=view,
								// mode=delete and mode=download.
								echoOutput.Append("<tr><td><a href=\"file.aspx?file_id=");
								echoOutput.Append(id);
								echoOutput.Append("&mode=view\">");
								// Name and content type are HTML-encoded because they come from
								// stored text; id and size are numbers and are appended directly.
								echoOutput.Append(HttpUtility.HtmlEncode(name));
								echoOutput.Append("</a> [ <a href=\"file.aspx?file_id=");
								echoOutput.Append(id);
								echoOutput.Append("&mode=delete\">Del</a> ]");
                                echoOutput.Append(" [ <a href=\"file.aspx?file_id=");
								echoOutput.Append(id);
								echoOutput.Append("&mode=download\">Dnld</a> ]");
								echoOutput.Append("</td><td align=\"center\">");
								echoOutput.Append(size);
								echoOutput.Append("</td><td align=\"center\">");
								echoOutput.Append(HttpUtility.HtmlEncode(type));
								echoOutput.Append("</td></tr>");
							}
						dr.Close();
						// The closing tag is added even when no rows exist, leaving only the
						// header row.
						echoOutput.Append("</table>");
					}
			return echoOutput.ToString();
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
