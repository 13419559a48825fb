/*
 * Renders a permission-filtered, accordion-style navigation menu. On the first request, Page_Load
 * hides seven of the ten menu sections, each made of an ImageButton, an indicator Image and a
 * Panel. It then re-shows each section whose keyword GlobalWebData.IsIn matches against the
 * session's RightCode string. On postbacks, each ImageButtonN click handler toggles PanelN, closes
 * the other nine panels and sets the ten indicator images so only section N uses pic073.gif.
 * Visibility and ImageUrl values persist between postbacks through view state, so each handler
 * only changes what differs from the state already rendered.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOCRM.include
{
	/// <summary>
	/// Code-behind for the menu page. Its protected control fields are bound by the ASP.NET page
	/// parser to the markup controls with matching IDs, so renaming a field without renaming the
	/// markup ID leaves it null at runtime.
	/// </summary>
	public class NavMenu : System.Web.UI.Page
	{ 
		/// <summary>
		/// Panel1 to Panel10 are the collapsible bodies of the ten sections. PanelN belongs to
		/// ImageButtonN and ImageN+70, for example Panel3 with ImageButton3 and Image73, and the
		/// click handlers rely on that numbering.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.HyperLink Hyperlink2;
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
		/// ImageButton1 to ImageButton10 are the section headers. Their Click events are wired in
		/// InitializeComponent, each to the handler with the same number.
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
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.HyperLink HyperLink11;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.HyperLink HyperLink10;
		protected System.Web.UI.WebControls.Image Image4;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.Image Image5;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.Image Image6;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.Image Image7;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Image Image8;
		protected System.Web.UI.WebControls.Image Image9;
		protected System.Web.UI.WebControls.Image Image10;
		protected System.Web.UI.WebControls.Image Image11;
		protected System.Web.UI.WebControls.Image Image12;
		protected System.Web.UI.WebControls.Image Image15;
		protected System.Web.UI.WebControls.Image Image16;
		protected System.Web.UI.WebControls.HyperLink Hyperlink19;
		protected System.Web.UI.WebControls.Image Image17;
		protected System.Web.UI.WebControls.HyperLink Hyperlink20;
		protected System.Web.UI.WebControls.Image Image18;
		protected System.Web.UI.WebControls.HyperLink Hyperlink21;
		protected System.Web.UI.WebControls.Image Image19;
		protected System.Web.UI.WebControls.HyperLink Hyperlink22;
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
		protected System.Web.UI.WebControls.Image Image36;
		protected System.Web.UI.WebControls.HyperLink Hyperlink38;
		protected System.Web.UI.WebControls.Image Image37;
		protected System.Web.UI.WebControls.HyperLink Hyperlink39;
		protected System.Web.UI.WebControls.Image Image38;
		protected System.Web.UI.WebControls.HyperLink Hyperlink40;
		protected System.Web.UI.WebControls.Image Image39;
		protected System.Web.UI.WebControls.HyperLink Hyperlink41;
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
		/// <summary>
		/// Image71 to Image80 are the per-section indicator images. Each click handler rewrites all
		/// ten, so adding an eleventh section means adding a line to every handler.
		/// </summary>
		protected System.Web.UI.WebControls.Image Image71;
		protected System.Web.UI.WebControls.Image Image72;
		protected System.Web.UI.WebControls.Image Image73;
		protected System.Web.UI.WebControls.Image Image74;
		protected System.Web.UI.WebControls.Image Image75;
		protected System.Web.UI.WebControls.Image Image76;
		protected System.Web.UI.WebControls.Image Image77;
		protected System.Web.UI.WebControls.Image Image78;
		protected System.Web.UI.WebControls.Image Image79;
		protected System.Web.UI.WebControls.Image Image80;
		protected System.Web.UI.WebControls.Image Image68;
		protected System.Web.UI.WebControls.HyperLink Hyperlink68;
		protected System.Web.UI.WebControls.HyperLink HyperLink12;
		protected System.Web.UI.WebControls.HyperLink HyperLink13;
		protected System.Web.UI.WebControls.HyperLink HyperLink14;
		protected System.Web.UI.WebControls.HyperLink HyperLink15;
		protected System.Web.UI.WebControls.HyperLink HyperLink16;
		protected System.Web.UI.WebControls.Image Image13;
		protected System.Web.UI.WebControls.HyperLink Hyperlink17;
		protected System.Web.UI.WebControls.Image Image14;
		protected System.Web.UI.WebControls.HyperLink Hyperlink18;
		protected System.Web.UI.WebControls.Image Image20;
		protected System.Web.UI.WebControls.HyperLink Hyperlink23;
		protected System.Web.UI.WebControls.Image Image21;
		protected System.Web.UI.WebControls.HyperLink Hyperlink24;
		protected System.Web.UI.WebControls.Image Image69;
		protected System.Web.UI.WebControls.HyperLink Hyperlink69;
		protected System.Web.UI.WebControls.HyperLink HyperLink70;
		protected System.Web.UI.WebControls.Image Image70;
		protected System.Web.UI.WebControls.Image Image81;
		protected System.Web.UI.WebControls.HyperLink Hyperlink71;
		protected System.Web.UI.WebControls.Image Image82;
		protected System.Web.UI.WebControls.HyperLink Hyperlink72;
		protected System.Web.UI.WebControls.Image Image83;
		protected System.Web.UI.WebControls.HyperLink Hyperlink73;
		protected System.Web.UI.WebControls.Image Image28;
		protected System.Web.UI.WebControls.HyperLink Hyperlink31;
		protected System.Web.UI.WebControls.Image Image35;
		protected System.Web.UI.WebControls.HyperLink Hyperlink37;
		protected System.Web.UI.WebControls.Image Image41;
		protected System.Web.UI.WebControls.HyperLink Hyperlink43;
		protected System.Web.UI.WebControls.Image Image40;
		protected System.Web.UI.WebControls.HyperLink Hyperlink42;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.Image Image3;
		protected System.Web.UI.WebControls.Image Image84;
		protected System.Web.UI.WebControls.HyperLink Hyperlink74;
		protected System.Web.UI.WebControls.Image Image85;
		protected System.Web.UI.WebControls.HyperLink Hyperlink75;
		protected System.Web.UI.WebControls.Image Image87;
		protected System.Web.UI.WebControls.HyperLink Hyperlink77;
		protected System.Web.UI.WebControls.Image Image89;
		protected System.Web.UI.WebControls.HyperLink Hyperlink79;
		protected System.Web.UI.WebControls.Image Image88;
		protected System.Web.UI.WebControls.HyperLink Hyperlink78;
		protected System.Web.UI.WebControls.Image Image86;
		protected System.Web.UI.WebControls.HyperLink Hyperlink76;
		protected System.Web.UI.WebControls.Image Image90;
		protected System.Web.UI.WebControls.HyperLink Hyperlink80;
		protected System.Web.UI.WebControls.Image Image92;
		protected System.Web.UI.WebControls.HyperLink Hyperlink82;
		protected System.Web.UI.WebControls.Image Image93;
		protected System.Web.UI.WebControls.HyperLink Hyperlink83;
		protected System.Web.UI.WebControls.Image Image91;
		protected System.Web.UI.WebControls.HyperLink Hyperlink81;
		protected System.Web.UI.WebControls.Image Image94;
		protected System.Web.UI.WebControls.HyperLink Hyperlink84;
		protected System.Web.UI.WebControls.Image Image95;
		protected System.Web.UI.WebControls.HyperLink Hyperlink85;
		/// <summary>
		/// Panel1 is declared last but is still the first section's body and is handled exactly
		/// like Panel2 to Panel10.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		
//-------------------------------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!this.IsPostBack)
			{
				// Sections 1 to 6 and 9 are hidden first so that only sections whose rights check
				// passes below become visible. Sections 7, 8 and 10 are not touched here and keep
				// the visibility set in the markup.
				ImageButton1.Visible=false;
				Image71.Visible=false;
				Panel1.Visible=false;
				
				ImageButton2.Visible=false;
				Image72.Visible=false;
				Panel2.Visible=false;
				
				ImageButton3.Visible=false;
				Image73.Visible=false;
				Panel3.Visible=false;
				
				ImageButton4.Visible=false;
				Image74.Visible=false;
				Panel4.Visible=false;
				
				ImageButton5.Visible=false;
				Image75.Visible=false;
				Panel5.Visible=false;
				
				ImageButton6.Visible=false;
				Image76.Visible=false;
				Panel6.Visible=false;

				ImageButton9.Visible=false;
				Image79.Visible=false;
				Panel9.Visible=false;

				// Every check reads Session["RightCode"] again. If that session entry is absent,
				// ToString is called on null and throws NullReferenceException, so the session
				// must be populated before this page loads. Example: if IsIn passes only for the
				// keywords of sections 2 and 5, those two sections appear, while 1, 3, 4, 6 and 9
				// stay hidden.
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"客户"))
				{
					ImageButton1.Visible=true;
					Image71.Visible=true;
					Panel1.Visible=true;
				}
				// Each check is independent, not an else-if, so a RightCode that matches several
				// keywords shows several sections at once.
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"人事"))
				{
					ImageButton2.Visible=true;
					Image72.Visible=true;
					Panel2.Visible=true;
				}
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"办公"))
				{
					ImageButton3.Visible=true;
					Image73.Visible=true;
					Panel3.Visible=true;
				}
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"网站"))
				{
					ImageButton4.Visible=true;
					Image74.Visible=true;
					Panel4.Visible=true;
				}
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"库存"))
				{
					ImageButton5.Visible=true;
					Image75.Visible=true;
					Panel5.Visible=true;
				}
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"销售"))
				{
					ImageButton6.Visible=true;				
					Image76.Visible=true;
					Panel6.Visible=true;
				}
				// This is the last rights check, and it governs section 9, the section whose
				// button sits in the ImageButton9 slot. There is no check here for sections 7, 8
				// or 10.
				if(GlobalWebData.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
					ImageButton9.Visible=true;				
					Image79.Visible=true;
					Panel9.Visible=true;
				}
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page lifecycle hook that wires the event handlers before the page's later stages run.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit. The Load handler is therefore attached
			// before the Load stage, and the Click handlers are attached before postback events
			// are raised after Load. If the wiring is moved later, Page_Load and the menu clicks
			// silently stop firing.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
		#endregion
		#region 菜单处理函数
		/// <summary>
		/// Toggles section 1 and collapses every other section, giving accordion behaviour in which
		/// at most one panel is open after any click.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The toggle reads Panel1's current Visible value, restored from view state on
			// postback. A first click on a closed section opens it, and a second click on the same
			// header closes it again.
			Panel1.Visible=!Panel1.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			// The clicked section's indicator is set to pic073.gif even when the toggle above has
			// just closed the panel. The other nine indicators are reset to pic075.gif, so the
			// previous marker never lingers.
			Image71.ImageUrl="../image/pic073.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
			
			// Only this handler also swaps its own header button's image. No handler resets it, so
			// once section 1 has been clicked, ImageButton1 keeps this image for the rest of the
			// view-state lifetime.
			ImageButton1.ImageUrl="../image/pic/admin_left_3_1.gif";
		}

		/// <summary>
		/// Same toggle-and-collapse pattern for section 2. Panel2 flips, Panels 1 and 3 to 10
		/// close, and Image72 alone becomes pic073.gif. Unlike section 1, the header button image
		/// is not changed.
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Because the other panels are forced closed regardless of their state, clicking
			// section 2 while section 1 is open closes section 1 and opens section 2 in a single
			// postback.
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic073.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}

		/// <summary>
		/// Section 6 handler, laid out in source ahead of sections 4 and 3. Panel6 toggles, the
		/// other nine panels close, and Image76 becomes the single pic073.gif indicator.
		/// </summary>
		private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Panel6.Visible=!Panel6.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel1.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic073.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}
		
		/// <summary>
		/// Section 4 handler: toggles Panel4, closes the rest, and marks Image74 with pic073.gif
		/// while resetting the other nine indicators.
		/// </summary>
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Panel4.Visible=!Panel4.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel1.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel10.Visible=false;
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic073.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}
		/// <summary>
		/// Section 3 handler: toggles Panel3, closes the others, and marks Image73. As in every
		/// handler, the closing lines cover all nine other panels, including sections 7, 8 and 10
		/// that Page_Load never hides.
		/// </summary>
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic073.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}

		/// <summary>
		/// Section 5 handler: toggles Panel5, closes the rest, and marks Image75 while resetting
		/// the other indicators to pic075.gif.
		/// </summary>
		private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic073.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}

		/// <summary>
		/// Section 7 handler. Page_Load applies no rights check to section 7, so whether its header
		/// can be clicked depends only on the markup's initial visibility. Clicking it still closes
		/// every other open section.
		/// </summary>
		private void ImageButton7_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic073.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}

		/// <summary>
		/// Section 8 handler: toggles Panel8, closes the other nine, and marks Image78. Like
		/// section 7, its visibility is never set by Page_Load.
		/// </summary>
		private void ImageButton8_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic073.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}

		/// <summary>
		/// Section 9 handler. Its header is visible only when the last rights check in Page_Load
		/// passed on the first request. After that, the toggle behaves like every other section.
		/// </summary>
		private void ImageButton9_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Toggling from the restored state means that if Page_Load showed Panel9 on the first
			// request, the first click closes it rather than opening it.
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
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic073.gif";
			Image80.ImageUrl="../image/pic075.gif";
		}
		
		/// <summary>
		/// Section 10 handler: toggles Panel10, closes Panels 1 to 9, and marks Image80 as the only
		/// pic073.gif indicator. Section 10 also has no rights check in Page_Load.
		/// </summary>
		private void ImageButton10_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Panel10.Visible=!Panel10.Visible;
			Panel2.Visible=false;
			Panel3.Visible=false;
			Panel4.Visible=false;
			Panel5.Visible=false;
			Panel6.Visible=false;
			Panel7.Visible=false;
			Panel8.Visible=false;
			Panel9.Visible=false;
			Panel1.Visible=false;
			Image71.ImageUrl="../image/pic075.gif";
			Image72.ImageUrl="../image/pic075.gif";
			Image73.ImageUrl="../image/pic075.gif";
			Image74.ImageUrl="../image/pic075.gif";
			Image75.ImageUrl="../image/pic075.gif";
			Image76.ImageUrl="../image/pic075.gif";
			Image77.ImageUrl="../image/pic075.gif";
			Image78.ImageUrl="../image/pic075.gif";
			Image79.ImageUrl="../image/pic075.gif";
			Image80.ImageUrl="../image/pic073.gif";
		}
		#endregion
	}
}
