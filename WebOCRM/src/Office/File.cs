/*
 * Serves, downloads or deletes one row of Melvovex_StarCRM_File, chosen by the file_id and mode
 * query values. Page_Load parses the id, and HandleFileAction dispatches on mode. ViewFile streams
 * the stored bytes with the row's content type, and DeleteFile removes the row and returns to
 * Files.aspx. An exception left unhandled raises the page Error event, which Page_Error answers
 * with the same redirect.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace WebOCRM.Office
{
	/// <summary>
	/// Summary description for File.
	/// </summary>
	public class File : System.Web.UI.Page
	{


		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing file_id becomes 0 through Convert.ToInt32; a non-numeric one throws, which
			// ends in Page_Error.
			string file_id	=Request.QueryString["file_id"];
			string mode		=Request.QueryString["mode"];
			HandleFileAction(Convert.ToInt32(file_id),mode);

		}
		private void Page_Error(object sender, System.EventArgs e)
		{
			Response.Redirect("Files.aspx");
		}

		private void HandleFileAction(int fileId, string mode)
		{
			// A missing mode is null, which matches no case, so it takes the default redirect like
			// any unknown mode.
			switch(mode)
			{
				case "view":
					ViewFile(fileId,false);
					break;
				case "delete":
					DeleteFile(fileId);
					break;
				case "download":
					ViewFile(fileId,true);
					break;
				default:
					Response.Redirect("Files.aspx");
					break;
			}
		}

		/// <summary>
		/// The view and download modes differ only in Content-Disposition: download adds
		/// attachment, which asks the browser to save the file rather than display it.
		/// </summary>
		private void ViewFile(int fileId, bool forceDownload)
		{
			string cmdText="SELECT Melvovex_StarCRM_Name,Melvovex_StarCRM_Size,Melvovex_StarCRM_ContentType,Melvovex_StarCRM_Ole "
				+ "FROM Melvovex_StarCRM_File WHERE Melvovex_StarCRM_ID =" + fileId + "";
			using (OleDbConnection cn=new OleDbConnection(ConfigurationSettings.AppSettings["ConnectionString"]))
				using(OleDbCommand cmd=new OleDbCommand(cmdText,cn))
					{
						cn.Open();
						// CloseConnection makes closing the reader close the connection, and the
						// using blocks dispose both either way. When no row matches, nothing is
						// written here.
						OleDbDataReader dr=cmd.ExecuteReader(CommandBehavior.CloseConnection);
						if(dr.Read())
							{
								string		fileName=dr["Melvovex_StarCRM_Name"].ToString();
								int			fileSize=Convert.ToInt32(dr["Melvovex_StarCRM_Size"].ToString());
								string		type=dr["Melvovex_StarCRM_ContentType"].ToString();

								// Clear discards anything already buffered before the file headers
								// and bytes are added.
								Response.Clear();
								if (forceDownload)
								{
									Response.AppendHeader("Content-Disposition",
										"attachment; filename=" + fileName);
								}
								else
								{
									Response.AppendHeader("Content-Disposition",
										"filename=" + fileName);
								}
								Response.ContentType = type;
								// Writes exactly the stored size from the blob; a size larger than
								// the byte array makes Write throw, which Page_Error turns into a
								// redirect.
								Response.OutputStream.Write((byte[])dr["Melvovex_StarCRM_ole"],0,fileSize);
								
							}
						dr.Close();
					}
					
		}
		
		/// <summary>
		/// Deletes the row by id without reading it first; the redirect happens after the using
		/// blocks have closed the connection.
		/// </summary>
		private void DeleteFile(int fileId)
		{
			string cmdText="DELETE FROM Melvovex_StarCRM_File WHERE Melvovex_StarCRM_ID = " + fileId + "";
			using (OleDbConnection cn=new OleDbConnection(ConfigurationSettings.AppSettings["ConnectionString"]))
				using(OleDbCommand cmd=new OleDbCommand(cmdText,cn))
				{
					cn.Open();
					cmd.ExecuteNonQuery();
				}
			Response.Redirect("Files.aspx");
		}


		#region Web Form Designer generated code
		/// <summary>
		/// Page_Error runs only because InitializeComponent subscribes it to Error here.
		/// </summary>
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
			this.Error += new System.EventHandler(this.Page_Error);

		}
		#endregion
	}
}
