/*
 * Saves a file posted from this ASP.NET page, together with the descriptive text typed into the
 * form, as one row of a database table over OLE DB. Page_Load hides the upload button for sessions
 * whose role code matches the read-only user role. Submit1_ServerClick repeats that role check,
 * then reads the posted bytes and inserts them with the file name, content type, size, timestamp
 * and the uploader's session name and department. Results and errors are written into the message
 * element, and Button1 redirects to Files.aspx.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Text;

using ClassPub;
using WebOCRM.include;

namespace WebOCRM.Office
{
	public class FileUpload : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl message;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Info;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.CheckBox Melvovex_StarCRM_IsPublic;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Class;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Prior;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Employee;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Project;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Linkman;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_StarCRM_Client;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Text.StringBuilder buffer=new System.Text.StringBuilder(1024); 

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Requires RoleCode in the session, otherwise ToString throws; the literal is the
			// read-only user role name.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
			{
				this.Submit1.Visible=false;
			}
		}

		protected void UploadFile( HttpPostedFile file ){
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Handlers are attached before base.OnInit, so the later Load event reaches Page_Load.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Button1.ServerClick += new System.EventHandler(this.Button1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// The role check is repeated here so a read-only session leaves before anything is
			// written, with no message shown.
			if(GlobalWebData.IsIn(Session["RoleCode"].ToString(),"只读用户"))
			{
				return;
			}

			HttpPostedFile file=File1.PostedFile;
			int intFileLength=file.ContentLength;

			try
			{
				// ContentLength is 0 when no file was chosen, so nothing is inserted and the user
				// is asked to select one.
				if(intFileLength==0)
				{
					message.InnerHtml="<b>* 您必须选择一个文件</b>";
				}
				else
				{				
					byte[] Buffer =new Byte[ intFileLength ];

					Stream src=file.InputStream;
					src.Read(Buffer,0,intFileLength);

					// OLE DB binds the ? placeholders by position, not by parameter name, so the
					// Parameters.Add calls below must follow this column order exactly.
					String strComm="INSERT INTO Melvovex_StarCRM_File " +
								"(Melvovex_StarCRM_Ole, Melvovex_StarCRM_ContentType, Melvovex_StarCRM_Name, Melvovex_StarCRM_Size,Melvovex_StarCRM_Info,Melvovex_StarCRM_Client,Melvovex_StarCRM_Linkman,Melvovex_StarCRM_Project,Melvovex_StarCRM_Employee,Melvovex_StarCRM_Class,Melvovex_StarCRM_Time,Melvovex_StarCRM_Prior,Melvovex_StarCRM_Uploader,Melvovex_StarCRM_Department,Melvovex_StarCRM_IsPublic)" +
								"VALUES (?, ?, ?, ?, ?,?,?,?,?,?,?,?, ?,?,?)";

					OleDbConnection myConnection=new OleDbConnection(ConfigurationSettings.AppSettings ["ConnectionString"]);
					OleDbCommand myCommand=new OleDbCommand(strComm,myConnection);
					
					myCommand.Parameters.Add("@Image",OleDbType.Binary,intFileLength ).Value=Buffer;
					myCommand.Parameters.Add("@ContentType",OleDbType.VarChar,50 ).Value=file.ContentType;
					
					int i;
					// Keeps only the part after the last backslash: for "C:\docs\a.txt" the index
					// is 7 and the name becomes "a.txt"; with no backslash, -1 becomes 0 and the
					// whole name is kept.
					i=file.FileName.LastIndexOf('\\');
					String strFilename=file.FileName.Substring(++i);

					myCommand.Parameters.Add("@ImageDescription",OleDbType.VarChar,100 ).Value=strFilename;
					// The byte count is stored as text.
					myCommand.Parameters.Add("@ByteSize",OleDbType.VarChar,100 ).Value=file.ContentLength;

					myCommand.Parameters.Add("@Melvovex_StarCRM_Info",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Info.Text;
					myCommand.Parameters.Add("@Melvovex_StarCRM_Client",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Client.Text;
					myCommand.Parameters.Add("@Melvovex_StarCRM_Linkman",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Linkman.Text;
					myCommand.Parameters.Add("@Melvovex_StarCRM_Project",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Project.Text;
					myCommand.Parameters.Add("@Melvovex_StarCRM_Employee",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Employee.Text;
					myCommand.Parameters.Add("@Melvovex_StarCRM_Class",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Class.Text;
					// The upload time is stored as a string in the server's current culture
					// format.
					myCommand.Parameters.Add("@Melvovex_StarCRM_Time",OleDbType.VarChar,50 ).Value=DateTime.Now.ToString();
					myCommand.Parameters.Add("@Melvovex_StarCRM_Prior",OleDbType.VarChar,50 ).Value=Melvovex_StarCRM_Prior.Text;
					// Requires Name and Department in the session, otherwise ToString throws and
					// the outer catch reports the error.
					myCommand.Parameters.Add("@Melvovex_StarCRM_Uploader",OleDbType.VarChar,50 ).Value=Session["Name"].ToString();
					myCommand.Parameters.Add("@Melvovex_StarCRM_Department",OleDbType.VarChar,50 ).Value=Session["Department"].ToString();
					myCommand.Parameters.Add("@Melvovex_StarCRM_IsPublic",OleDbType.VarChar,1).Value=Melvovex_StarCRM_IsPublic.Checked ? "Y" : "N" ;

					// The finally block closes the connection even when the insert fails; the
					// exception then reaches the outer catch.
					myConnection.Open();
					try
					{
						myCommand.ExecuteNonQuery();
					}
					finally
					{
						myConnection.Close();
					}

					message.InnerHtml="<p><b>* 上传成功</b>";
				}
			}
			catch(Exception err)
			{
				// Any failure, including opening the connection, shows the exception text in place
				// of the success message.
				message.InnerHtml=err.Message;
			}
		}

		private void Button1_ServerClick(object sender, System.EventArgs e)
		{
			Response.Redirect("Files.aspx");
		}
	}
}
