/*
 * An ASP.NET user control that accepts one uploaded file, checks its size, content type and
 * extension against settings, and saves it into a server folder. The settings live in the Text of
 * hidden-purpose labels, so they persist across postbacks in view state and the hosting page can
 * change them through the properties. Page_Load fills defaults on the first request, and Upload
 * reads them when it runs.
 */
namespace PROJECT.UserControls {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.IO;
    
    
    public abstract class FileControl : System.Web.UI.UserControl {
        protected System.Web.UI.HtmlControls.HtmlInputFile txtFile;
        protected System.Web.UI.WebControls.Label txtMessage;
        protected System.Web.UI.WebControls.Button FileButton ;
        protected System.Web.UI.WebControls.Label _Prefix;
        protected System.Web.UI.WebControls.Label _Folder;
        protected System.Web.UI.WebControls.Label _MaxLength;
        protected System.Web.UI.WebControls.Label _Type;
        protected System.Web.UI.WebControls.Label _FileName;

        /// <summary>
        /// Folder is taken from the label's own markup text and passed back through the setter, so
        /// the directory is created on the first request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            if(!Page.IsPostBack) {
                Folder = _Folder.Text;
                Prefix="";
                MaxLength=100;
                Type="text";
                FileName="";
            }
            // Cleared on every request so an earlier upload result does not stay on screen.
            txtMessage.Text="";
		}
        public string Prefix { get { return _Prefix.Text;} set { _Prefix.Text = value;} }
        public string Folder { 
            get { return _Folder.Text;} 
            set {
                // Creates the mapped directory when missing so that SaveAs in Upload has a target.
                if(!System.IO.Directory.Exists(Server.MapPath(value))){
                    System.IO.Directory.CreateDirectory(Server.MapPath(value));
                }
                _Folder.Text = value;
            }
        }
        public string FileName { get { return _FileName.Text;} set { _FileName.Text = value;} }
        public int MaxLength { 
            get {
                // An empty value yields 0, which makes any non-empty file fail the size check;
                // non-numeric text makes int.Parse throw.
                if(_MaxLength.Text!="") 
                    return int.Parse(_MaxLength.Text);
                else
                    return 0;
            } 
            set { _MaxLength.Text = value.ToString();} 
        }
        public string Type { get { return _Type.Text;} set { _Type.Text = value;} }
        protected void Upload(object o, EventArgs e){
            try{
                string folder = Folder;
                string fileName = txtFile.PostedFile.FileName;
                // Backslashes become slashes so Path.GetFileName strips a client path, e.g.
                // "C:\docs\a.txt" with Prefix "p_" gives "p_a.txt".
                fileName = Prefix + Path.GetFileName(fileName.Replace("\\", "/")).Trim();
                if(FileName!=""){
                    // Keeps only the extension from the last dot, e.g. FileName "cv" and upload
                    // "a.doc" give "p_cv.doc"; with no dot Substring throws, and the outer catch
                    // reports an invalid name.
                    fileName = Prefix + FileName + fileName.Substring(fileName.LastIndexOf("."));
                }
                string type = txtFile.PostedFile.ContentType;
                int fileSize = txtFile.PostedFile.ContentLength;
                try{
                    // MaxLength counts thousands of bytes: the default 100 allows up to 100000
                    // bytes.
                    if (fileSize > MaxLength * 1000){
                        throw new Exception	("File must be < " + (MaxLength*1000) + " bytes in size.  File Size:" + fileSize.ToString());
                    }

                    // Checks the browser-supplied content type, not the file contents.
                    if (Type == "text" && !type.StartsWith("text/") && type != "application/msword" && type != "application/pdf") {
                        throw new Exception	("File Type must be either text based or MSWord. Type: " + type);
                    }

                    if (Type == "text/image" && !type.StartsWith("text/") && type!= "application/pdf" && type != "application/msword" && !type.StartsWith("image/")) {
                        throw new Exception	("File Type must be either text based, an image, PDF, or MSWord. Type: " + type);
                    }
                    // Any other Type is read as a string of allowed extensions, e.g. ".jpg.png"
                    // accepts "x.png".
                    if(Type != "text" && Type!="text/image" && Type.IndexOf(fileName.Substring(fileName.LastIndexOf(".")))<0){
                        throw new Exception("This File type not accepted. Type: " + fileName.Substring(fileName.LastIndexOf(".")));
                    }
                    // Rejected for every Type, compared in lower case.
                    if(Array.IndexOf(new string[] {".aspx", ".ashx", ".asmx", ".rem", ".soap", ".svc", ".xoml", ".xamlx", ".config"}, Path.GetExtension(fileName).ToLower())>=0){
                        throw new Exception("This File type not accepted. Type: " + Path.GetExtension(fileName));
                    }
                    txtFile.PostedFile.SaveAs(Server.MapPath(folder + "\\" + fileName));
                    // The client name is HTML-encoded because the label renders its text as
                    // markup.
                    txtMessage.Text = "Uploaded successfully: " + HttpUtility.HtmlEncode(txtFile.PostedFile.FileName) + "<br>";
                }catch(Exception ex){
                    txtMessage.Text = "<font color=red>Error Uploading " + HttpUtility.HtmlEncode(txtFile.PostedFile.FileName) + "<br> " + HttpUtility.HtmlEncode(ex.Message) + "<br>If problems persist, ensure file is saved and not in use or open.</font>";
                }
            }catch{
                txtMessage.Text = "<font color=red>File name invalid.</font>";
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion
	}
}
