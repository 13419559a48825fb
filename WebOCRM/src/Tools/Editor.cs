/*
 * Shows a rich-text editor with all its features turned on, styled in design view by the
 * stylesheet named in Session["Css"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebOCRM.Tools
{
    public class Editor : System.Web.UI.Page
    {
        protected FreeTextBoxControls.FreeTextBox Melvovex_StarCRM_Info;

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included; Session["Css"] must be set, or ToString
            // throws.
            Melvovex_StarCRM_Info.AutoConfigure = FreeTextBoxControls.AutoConfigure.EnableAll;
            Melvovex_StarCRM_Info.DesignModeCss = Session["Css"].ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }
    }
}
