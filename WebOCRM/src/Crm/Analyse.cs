/*
 * An ASP.NET Web Forms page that hooks an empty load handler during initialization, so loading it
 * runs no page-specific logic.
 */
namespace WebOCRM.Crm
{
    using System;
    using System.Web.UI;

    public class Analyse : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            // Attaches Page_Load before base initialization runs, so the handler is in place when
            // the page's Load event later fires.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
