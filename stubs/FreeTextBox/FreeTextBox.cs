// Stand-in for the third-party FreeTextBoxControls.FreeTextBox rich-text editor, which no package
// registry serves: a plain multi-line text box with only the members the pages call.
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

	/// <summary>
	/// A text box that renders with the writer's indent at nought. Mono's TextBox writes multi-line
	/// text after a newline, which an indented writer follows with tabs (one per open panel), and a
	/// browser sends them back as part of the text. Web.config maps every asp:TextBox to it.
	/// </summary>
	public class UnindentedTextBox : TextBox
	{
		protected override void Render(HtmlTextWriter writer)
		{
			int indent = writer.Indent;
			writer.Indent = 0;
			base.Render(writer);
			writer.Indent = indent;
		}
	}

	public class FreeTextBox : UnindentedTextBox
	{
		public FreeTextBox()
		{
			TextMode = TextBoxMode.MultiLine;
			Rows = 10;
			Columns = 60;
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
