/*
 * Builds a popup that shows the 216-color palette as a clickable table and wires the OK button to
 * send the chosen color back to the opening window. On first load, Page_Load fills the Colors
 * literal through LoadColor, then reads id, formname and postBack from the query string into an
 * onClick script calling window.opener.SetColor with the ColorText field's value.
 */
using System;
using System.Globalization;
using System.Web;
using ClassPub;

namespace WebOCRM.include
{
    /// <summary>
    /// Summary description for ColorPick.
    /// </summary>
    public class ColorPickMelvovex : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal Colors;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PreviewDiv;
        protected System.Web.UI.WebControls.Button OKButton;
        protected System.Web.UI.HtmlControls.HtmlInputText ColorText;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if (!this.Page.IsPostBack)
            {
                this.LoadColor();
                string strID = Request.QueryString["id"];
                string strFormName = Request.QueryString["formname"];
                string strPostback = Request.QueryString["postBack"];
                // formname and id are escaped for single-quoted script strings, while postBack
                // goes through ToScriptLiteral so it can appear as a bare boolean or number.
                this.OKButton.Attributes.Add("onClick", "window.opener.SetColor('"+HttpUtility.JavaScriptStringEncode(strFormName)+"','"+HttpUtility.JavaScriptStringEncode(strID)+"', document.f1.ColorText.value,"+ToScriptLiteral(strPostback)+");");
            }
		}

        /// <summary>
        /// Tries bool first, then an invariant-culture integer, else a double-quoted escaped
        /// string: "True" gives true, "12" gives 12, abc gives "abc" with quotes. Empty or missing
        /// input returns an empty string.
        /// </summary>
        private static string ToScriptLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";
            bool flag;
            if (bool.TryParse(value, out flag))
                return flag ? "true" : "false";
            int number;
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return HttpUtility.JavaScriptStringEncode(value, true);
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so the Page_Load handler is attached
            // before Load fires.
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

        /// <summary>
        /// Walks red t, green b and blue c from 5 down to 0, giving 216 cells in rows of 18, so 12
        /// rows. Each row spans three green steps, so odd rows (m=1,3,...) hold green 5 to 3 and
        /// even rows hold green 2 to 0. Odd rows are emitted first, giving a light half above a
        /// dark half.
        /// </summary>
        private void LoadColor()
        {
            int m = 1;
            int n = 1; //each row
            int p = 1; //all
            string Texts = "";
            string Texts1 = "";
            string Texts2 = "";
            for (int t = 5; t >= 0; t--)
            {
                for (int b = 5; b >= 0; b--)
                {
                    for (int c = 5; c >= 0; c--)
                    {
                        if (n == 1)
                            Texts += "<tr>\n";
                        Texts += "\t<td onclick=\"colorClick(this);\" style=\"background-color:" + this.ReturnHex(t) + this.ReturnHex(b) + this.ReturnHex(c) + ";\" class=cc></td>\n";
                        n++;
                        // n reaches 19 after the 18th cell, which closes the row and routes it by
                        // the parity of m.
                        if (n >= 19)
                        {
                            Texts += "</tr>\n";
                            n = 1;
                            if ((m % 2) == 0)
                                Texts2 += Texts;
                            else
                                Texts1 += Texts;
                            Texts = "";
                            m++;
                        }
                        p++;
                    }
                }
            }
            Colors.Text = "<table cellpadding=0 cellspacing=1 style=\"background-color:ffffff;\" border=0 >" + Texts1 + Texts2 + "</table>";
      }

        /// <summary>
        /// Maps steps 0 to 5 onto 00, 33, 66, 99, CC and FF, so t=5, b=4, c=0 gives FFCC00. Any
        /// other value falls back to 00.
        /// </summary>
        private string ReturnHex(int i)
        {
            switch (i)
            {
                case 0:
                    return ("00");
                case 1:
                    return ("33");
                case 2:
                    return ("66");
                case 3:
                    return ("99");
                case 4:
                    return ("CC");
                case 5:
                    return ("FF");
                default:
                    return ("00");
            }
        }
	}
}
