/*
 * Implements a navigation page with ten collapsible sections. Each section has a header
 * ImageButton, a body Panel and a header icon. A click posts the page back, and the matching
 * handler opens or closes that section's panel, hides the other nine and swaps the ten icons so
 * that only the clicked header shows pic077. No fields of its own hold state: which section is
 * open and which icon is lit live only in the controls' Visible and ImageUrl properties from one
 * response to the next. Page_Load does nothing, so the first response shows the sections exactly
 * as the controls are declared.
 */
namespace WebOCRM.include
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		NavMenu1 的摘要说明。
	/// </summary>
	public class NavMenu1 : System.Web.UI.Page
	{
		/// <summary>
		/// ASP.NET binds each protected field to the server control in the markup whose ID matches
		/// the field name. If a field is renamed without its control, the field stays null and the
		/// handlers below fail.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel2;
		/// <summary>
		/// No method of this class reads or writes Hyperlink2 or any other HyperLink field, so this
		/// class never changes their targets or text; only their enclosing panels' visibility
		/// affects them.
		/// </summary>
		protected System.Web.UI.WebControls.HyperLink Hyperlink2;
		/// <summary>
		/// Panel1 to Panel10 are the ten section bodies, and every click handler assigns all ten of
		/// them on each click, so no panel keeps a stale state after a header click.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.HyperLink Hyperlink3;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.Panel Panel6;
		protected System.Web.UI.WebControls.HyperLink Hyperlink4;
		protected System.Web.UI.WebControls.Panel Panel7;
		protected System.Web.UI.WebControls.Panel Panel8;
		protected System.Web.UI.WebControls.HyperLink Hyperlink5;
		protected System.Web.UI.WebControls.Panel Panel9;
		protected System.Web.UI.WebControls.Panel Panel10;
		/// <summary>
		/// ImageButton1 to ImageButton10 are the section headers; a click posts back and raises the
		/// Click event that InitializeComponent attached to the handler with the same number.
		/// </summary>
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.ImageButton ImageButton5;
		protected System.Web.UI.WebControls.ImageButton ImageButton6;
		protected System.Web.UI.WebControls.ImageButton ImageButton7;
		protected System.Web.UI.WebControls.ImageButton ImageButton8;
		protected System.Web.UI.WebControls.ImageButton ImageButton9;
		protected System.Web.UI.WebControls.ImageButton ImageButton10;
		/// <summary>
		/// Image1 to Image70 are declared but never read or written here, unlike Image71 to
		/// Image80, which the handlers rewrite on every click.
		/// </summary>
		protected System.Web.UI.WebControls.Image Image1;
		/// <summary>
		/// C# treats HyperLink11 and Hyperlink11 as different identifiers, so the mixed spellings
		/// in these fields must be kept exactly as written wherever the fields are referred to.
		/// </summary>
		protected System.Web.UI.WebControls.HyperLink HyperLink11;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.HyperLink HyperLink10;
		protected System.Web.UI.WebControls.Image Image3;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.Image Image4;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.Image Image5;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.Image Image6;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.Image Image7;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Image Image8;
		protected System.Web.UI.WebControls.HyperLink Hyperlink12;
		protected System.Web.UI.WebControls.Image Image9;
		protected System.Web.UI.WebControls.HyperLink Hyperlink13;
		protected System.Web.UI.WebControls.Image Image10;
		protected System.Web.UI.WebControls.HyperLink Hyperlink14;
		protected System.Web.UI.WebControls.Image Image11;
		protected System.Web.UI.WebControls.HyperLink Hyperlink15;
		protected System.Web.UI.WebControls.Image Image12;
		protected System.Web.UI.WebControls.HyperLink Hyperlink16;
		protected System.Web.UI.WebControls.Image Image13;
		protected System.Web.UI.WebControls.HyperLink Hyperlink17;
		protected System.Web.UI.WebControls.Image Image14;
		protected System.Web.UI.WebControls.HyperLink Hyperlink18;
		protected System.Web.UI.WebControls.Image Image15;
		protected System.Web.UI.WebControls.Image Image16;
		protected System.Web.UI.WebControls.HyperLink Hyperlink19;
		protected System.Web.UI.WebControls.Image Image17;
		protected System.Web.UI.WebControls.HyperLink Hyperlink20;
		protected System.Web.UI.WebControls.Image Image18;
		protected System.Web.UI.WebControls.HyperLink Hyperlink21;
		protected System.Web.UI.WebControls.Image Image19;
		protected System.Web.UI.WebControls.HyperLink Hyperlink22;
		protected System.Web.UI.WebControls.Image Image20;
		protected System.Web.UI.WebControls.HyperLink Hyperlink23;
		protected System.Web.UI.WebControls.Image Image21;
		protected System.Web.UI.WebControls.HyperLink Hyperlink24;
		protected System.Web.UI.WebControls.Image Image22;
		protected System.Web.UI.WebControls.HyperLink Hyperlink25;
		protected System.Web.UI.WebControls.Image Image23;
		protected System.Web.UI.WebControls.HyperLink Hyperlink26;
		protected System.Web.UI.WebControls.Image Image24;
		protected System.Web.UI.WebControls.HyperLink Hyperlink27;
		protected System.Web.UI.WebControls.Image Image25;
		protected System.Web.UI.WebControls.HyperLink Hyperlink28;
		protected System.Web.UI.WebControls.Image Image26;
		protected System.Web.UI.WebControls.HyperLink Hyperlink29;
		protected System.Web.UI.WebControls.Image Image27;
		protected System.Web.UI.WebControls.HyperLink Hyperlink30;
		protected System.Web.UI.WebControls.Image Image28;
		protected System.Web.UI.WebControls.HyperLink Hyperlink31;
		protected System.Web.UI.WebControls.Image Image29;
		protected System.Web.UI.WebControls.Image Image30;
		protected System.Web.UI.WebControls.HyperLink Hyperlink32;
		protected System.Web.UI.WebControls.Image Image31;
		protected System.Web.UI.WebControls.HyperLink Hyperlink33;
		protected System.Web.UI.WebControls.Image Image32;
		protected System.Web.UI.WebControls.HyperLink Hyperlink34;
		protected System.Web.UI.WebControls.Image Image33;
		protected System.Web.UI.WebControls.HyperLink Hyperlink35;
		protected System.Web.UI.WebControls.Image Image34;
		protected System.Web.UI.WebControls.HyperLink Hyperlink36;
		protected System.Web.UI.WebControls.Image Image35;
		protected System.Web.UI.WebControls.HyperLink Hyperlink37;
		protected System.Web.UI.WebControls.Image Image36;
		protected System.Web.UI.WebControls.HyperLink Hyperlink38;
		protected System.Web.UI.WebControls.Image Image37;
		protected System.Web.UI.WebControls.HyperLink Hyperlink39;
		protected System.Web.UI.WebControls.Image Image38;
		protected System.Web.UI.WebControls.HyperLink Hyperlink40;
		protected System.Web.UI.WebControls.Image Image39;
		protected System.Web.UI.WebControls.HyperLink Hyperlink41;
		protected System.Web.UI.WebControls.Image Image40;
		protected System.Web.UI.WebControls.HyperLink Hyperlink42;
		protected System.Web.UI.WebControls.Image Image41;
		protected System.Web.UI.WebControls.HyperLink Hyperlink43;
		protected System.Web.UI.WebControls.Image Image42;
		protected System.Web.UI.WebControls.HyperLink Hyperlink44;
		protected System.Web.UI.WebControls.Image Image43;
		protected System.Web.UI.WebControls.Image Image44;
		protected System.Web.UI.WebControls.HyperLink Hyperlink45;
		protected System.Web.UI.WebControls.Image Image45;
		protected System.Web.UI.WebControls.HyperLink Hyperlink46;
		protected System.Web.UI.WebControls.Image Image46;
		protected System.Web.UI.WebControls.HyperLink Hyperlink47;
		protected System.Web.UI.WebControls.Image Image47;
		protected System.Web.UI.WebControls.HyperLink Hyperlink48;
		protected System.Web.UI.WebControls.Image Image48;
		protected System.Web.UI.WebControls.HyperLink Hyperlink49;
		protected System.Web.UI.WebControls.Image Image49;
		protected System.Web.UI.WebControls.HyperLink Hyperlink50;
		protected System.Web.UI.WebControls.Image Image50;
		protected System.Web.UI.WebControls.HyperLink Hyperlink51;
		protected System.Web.UI.WebControls.Image Image51;
		protected System.Web.UI.WebControls.HyperLink Hyperlink52;
		protected System.Web.UI.WebControls.Image Image52;
		protected System.Web.UI.WebControls.HyperLink Hyperlink53;
		protected System.Web.UI.WebControls.Image Image53;
		protected System.Web.UI.WebControls.HyperLink Hyperlink54;
		protected System.Web.UI.WebControls.Image Image54;
		protected System.Web.UI.WebControls.HyperLink Hyperlink55;
		protected System.Web.UI.WebControls.Image Image55;
		protected System.Web.UI.WebControls.HyperLink Hyperlink56;
		protected System.Web.UI.WebControls.Image Image56;
		protected System.Web.UI.WebControls.HyperLink Hyperlink57;
		protected System.Web.UI.WebControls.Image Image57;
		protected System.Web.UI.WebControls.Image Image58;
		protected System.Web.UI.WebControls.HyperLink Hyperlink58;
		protected System.Web.UI.WebControls.Image Image59;
		protected System.Web.UI.WebControls.HyperLink Hyperlink59;
		protected System.Web.UI.WebControls.Image Image60;
		protected System.Web.UI.WebControls.HyperLink Hyperlink60;
		protected System.Web.UI.WebControls.Image Image61;
		protected System.Web.UI.WebControls.HyperLink Hyperlink61;
		protected System.Web.UI.WebControls.Image Image62;
		protected System.Web.UI.WebControls.HyperLink Hyperlink62;
		protected System.Web.UI.WebControls.Image Image63;
		protected System.Web.UI.WebControls.HyperLink Hyperlink63;
		protected System.Web.UI.WebControls.Image Image64;
		protected System.Web.UI.WebControls.HyperLink Hyperlink64;
		protected System.Web.UI.WebControls.Image Image65;
		protected System.Web.UI.WebControls.HyperLink Hyperlink65;
		protected System.Web.UI.WebControls.Image Image66;
		protected System.Web.UI.WebControls.HyperLink Hyperlink66;
		protected System.Web.UI.WebControls.Image Image67;
		protected System.Web.UI.WebControls.HyperLink Hyperlink67;
		protected System.Web.UI.WebControls.Image Image68;
		protected System.Web.UI.WebControls.HyperLink Hyperlink68;
		protected System.Web.UI.WebControls.Image Image69;
		protected System.Web.UI.WebControls.HyperLink Hyperlink69;
		protected System.Web.UI.WebControls.Image Image70;
		protected System.Web.UI.WebControls.HyperLink Hyperlink70;
		/// <summary>
		/// Image71 to Image80 are the section header icons. Handler N sets the icon Image(70+N), so
		/// Image76 goes with ImageButton6 and Panel6.
		/// </summary>
		protected System.Web.UI.WebControls.Image Image71;
		/// <summary>
		/// Image72 is section 2's icon: ImageButton2_Click sets it to pic077 and each of the other
		/// nine handlers sets it to pic072.
		/// </summary>
		protected System.Web.UI.WebControls.Image Image72;
		protected System.Web.UI.WebControls.Image Image73;
		protected System.Web.UI.WebControls.Image Image74;
		protected System.Web.UI.WebControls.Image Image75;
		protected System.Web.UI.WebControls.Image Image76;
		protected System.Web.UI.WebControls.Image Image77;
		protected System.Web.UI.WebControls.Image Image78;
		protected System.Web.UI.WebControls.Image Image79;
		protected System.Web.UI.WebControls.Image Image80;
		/// <summary>
		/// Panel1 is the first section even though it is declared last. The handlers address panels
		/// by number, not by declaration order.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;

		/// <summary>
		/// Nothing runs here on first load or on postback, so every change to panels and icons
		/// comes from a header click handler, which ASP.NET runs after the Load stage.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{ 
		}

		/// <summary>
		/// InitializeComponent attaches Page_Load to the Load event, so Page_Load runs only if this
		/// wiring happens before the Load stage.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{ 
			// The handlers are plain delegates that are not kept between requests, so this wiring
			// has to run on every request, postbacks included, or a header click would raise an
			// event with no handler.
			InitializeComponent();
			// base.OnInit raises the Init event once the handlers above are in place.
			base.OnInit(e);
		}
		
		/// <summary>
		/// ImageButtonN is wired to ImageButtonN_Click. The handler methods are not declared in
		/// numeric order, so match them by name.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton5_Click);
			this.ImageButton6.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton6_Click);
			this.ImageButton7.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton7_Click);
			this.ImageButton8.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton8_Click);
			this.ImageButton9.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton9_Click);
			this.ImageButton10.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton10_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Clicking a header flips its own panel and forces the other nine shut, so at most one
		/// section is open after any click. Every handler below repeats the same ten panels and ten
		/// icons, so adding a section means adding a line to all of them.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// This reads the visibility the panel had on the previous response, which ASP.NET
			// carries across the postback. A second click on the same header closes the panel
			// again.
			Panel1.Visible=!Panel1.Visible;
			// Only the clicked panel is toggled; the others are hidden unconditionally, so a panel
			// that is already hidden stays hidden.
			Panel2.Visible=false;
			// Each hide is an independent assignment, so the order of these lines is free; what
			// matters is that all nine other panels are listed.
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			// pic077 marks the clicked header and pic072 marks every other one, so exactly one of
			// the ten icons shows pic077 after each click.
			Image71.ImageUrl="../image/pic077.gif";
			// Worked case: with section 4 open and Image74 on pic077, a click on header 1 opens
			// Panel1, hides Panel4, sets Image71 to pic077 and puts Image74 back to pic072.
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 2 toggles Panel2, hides Panel1 and Panel3 to Panel10, and highlights Image72.
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// If Panel2 was open before this postback, the toggle closes it, and with the nine
			// hides that follow no section is open in the response.
			Panel2.Visible=!Panel2.Visible;
			Panel1.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			// Image72 is set to pic077 whether the toggle above opened or closed Panel2, so a
			// click that closes section 2 still leaves its icon on pic077.
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic077.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 6 toggles Panel6, hides the other nine, and highlights Image76. It is declared
		/// ahead of the handlers for sections 3 to 5.
		/// </summary>
		private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Panel6 is toggled before the hides, and it is not among the nine names set to false,
			// so the toggled value survives to the response.
			Panel6.Visible=!Panel6.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			// Panel1 sits where Panel6 would fall in numeric order; the set of nine hidden panels
			// is the same as in the other handlers, only reordered.
			Panel1.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			// Worked case: with section 2 open, a click on header 6 makes Panel6 visible, hides
			// Panel2, and moves pic077 from Image72 to Image76.
			Image76.ImageUrl="../image/pic077.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 4 toggles Panel4, hides the other nine, and highlights Image74.
		/// </summary>
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The toggle reads Panel4's restored visibility: if it was hidden, it becomes visible;
			// if it was visible, this click closes it.
			Panel4.Visible=!Panel4.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			// Panel1 takes the place Panel4 would have in numeric order, which keeps the hidden
			// set at exactly the nine panels other than Panel4.
			Panel1.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			// Only Image74 gets pic077 here, which pairs section 4's icon with ImageButton4 and
			// Panel4 as the numbering scheme requires.
			Image74.ImageUrl="../image/pic077.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 3 toggles Panel3, hides the other nine, and highlights Image73.
		/// </summary>
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Worked case: two clicks in a row on header 3 open Panel3 and then close it, while
			// Image73 stays on pic077 after both.
			Panel3.Visible=!Panel3.Visible;
			Panel2.Visible=false;
			Panel1.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			// Setting all ten icons, rather than only the previously lit one, means this handler
			// does not need to know which section was open before.
			Image73.ImageUrl="../image/pic077.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 5 toggles Panel5, hides the other nine, and highlights Image75.
		/// </summary>
		private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Panel5 is toggled first; if any of the hides below named Panel5, the toggle would be
			// overwritten and section 5 could never open.
			Panel5.Visible=!Panel5.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel1.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			// Image75 is section 5's icon; the other nine are reset to pic072 whatever values they
			// carried from the previous response.
			Image75.ImageUrl="../image/pic077.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 7 toggles Panel7, hides the other nine, and highlights Image77.
		/// </summary>
		private void ImageButton7_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// After this line Panel7 holds the opposite of its previous state, and the hides below
			// leave it as the only panel that can be visible.
			Panel7.Visible=!Panel7.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel1.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			// Worked case: with section 7 already lit, clicking header 7 closes Panel7, yet
			// Image77 is set to pic077 again and the others stay on pic072.
			Image77.ImageUrl="../image/pic077.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 8 toggles Panel8, hides the other nine, and highlights Image78.
		/// </summary>
		private void ImageButton8_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Panel8 is toggled here and then left out of the hide list, so the result of the
			// toggle is what the response shows.
			Panel8.Visible=!Panel8.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel1.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			// Image78 is section 8's icon; the nine other icon assignments use pic072 so exactly
			// one header stays highlighted.
			Image78.ImageUrl="../image/pic077.gif";
			Image79.ImageUrl="../image/pic072.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 9 toggles Panel9, hides the other nine, and highlights Image79.
		/// </summary>
		private void ImageButton9_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// If Panel9 was hidden, the click opens it and closes whichever of the other sections
			// was open; if Panel9 was open, every section ends up closed.
			Panel9.Visible=!Panel9.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel1.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			// Worked case: after a click on header 9 following one on header 1, Image71 returns to
			// pic072 and Image79 takes pic077.
			Image79.ImageUrl="../image/pic077.gif";
			Image80.ImageUrl="../image/pic072.gif";
		}

		/// <summary>
		/// Section 10 toggles Panel10, hides Panel1 to Panel9, and highlights Image80, the last
		/// header icon.
		/// </summary>
		private void ImageButton10_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Panel10 is the last section; like the others, its toggle depends on the visibility
			// restored for this postback.
			Panel10.Visible=!Panel10.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			// Panel1 is hidden last here, in the slot Panel10 would take in numeric order; all
			// nine other panels are still covered.
			Panel1.Visible=false;
			Image71.ImageUrl="../image/pic072.gif";
			Image72.ImageUrl="../image/pic072.gif";
			Image73.ImageUrl="../image/pic072.gif";
			Image74.ImageUrl="../image/pic072.gif";
			Image75.ImageUrl="../image/pic072.gif";
			Image76.ImageUrl="../image/pic072.gif";
			Image77.ImageUrl="../image/pic072.gif";
			Image78.ImageUrl="../image/pic072.gif";
			Image79.ImageUrl="../image/pic072.gif";
			// Image80 takes pic077 while Image71 to Image79 are reset to pic072, so after this
			// handler only section 10's header is highlighted.
			Image80.ImageUrl="../image/pic077.gif";
		}
	}
}
