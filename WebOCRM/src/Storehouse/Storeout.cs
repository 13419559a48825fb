/*
 * Page with no server logic: the empty Page_Load is attached to Load in OnInit, and only the
 * markup renders.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebOCRM.Storehouse
{
    public class Storeout : System.Web.UI.Page
    {
        #region << Page_Load >>
        private void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent must run before base.OnInit so that Load finds its handler.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }
    }
}
