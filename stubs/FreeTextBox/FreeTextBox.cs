// Stand-in for the third-party FreeTextBoxControls.FreeTextBox rich-text editor, which no package
// registry serves: a plain multi-line text box with only the members the pages call.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public enum AutoConfigure
	{
		EnableAll,
		All,
		Default,
		Minimal,
		Alternate
	}

	public class FreeTextBox : TextBox
	{
		public FreeTextBox()
		{
			TextMode = TextBoxMode.MultiLine;
			Rows = 10;
			Columns = 60;
		}

		/// <summary>
		/// The text alone after the tag's newline: an indented writer would put tabs before it, and a
		/// browser would send them back as part of the text.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("\r\n");
			HttpUtility.HtmlEncode(Text, writer);
		}

		/// <summary>The style sheet the real editor applies in design mode; kept, not rendered.</summary>
		public string DesignModeCss
		{
			get { return (string)(ViewState["DesignModeCss"] ?? ""); }
			set { ViewState["DesignModeCss"] = value; }
		}

		/// <summary>The toolbar set of the real editor; a plain text box has none.</summary>
		public AutoConfigure AutoConfigure
		{
			get { return (AutoConfigure)(ViewState["AutoConfigure"] ?? AutoConfigure.Default); }
			set { ViewState["AutoConfigure"] = value; }
		}
	}
}
