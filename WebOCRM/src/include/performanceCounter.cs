/*
 * Lets a user browse the machine's performance counters through three linked list boxes. The first
 * request lists every category, selects the first one and has loadCategory fill the counter list.
 * Picking a counter either lists its category's instances or, when there are none, reads the value
 * at once. Picking an instance reads that instance's value. Each handler first calls getCategory,
 * which clears the output labels and stores the selected category in strCategory for the rest of
 * the handler, and failures are written to lblError instead of being rethrown.
 */
namespace WebOCRM.include{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	// include NameSpace

	using System.Diagnostics; 

	public class performanceCounter : System.Web.UI.Page{
		protected System.Web.UI.WebControls.ListBox listCounters;
		protected System.Web.UI.WebControls.ListBox listCounterInstances;
		protected System.Web.UI.WebControls.Label lblHelpCounter;
		protected System.Web.UI.WebControls.Label lblHelpCategory;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblValue;
		protected System.Web.UI.WebControls.ListBox listCategory;
		/// <summary>
		/// Set only by getCategory, so any code that reads it must call getCategory earlier in the
		/// same request.
		/// </summary>
		private string strCategory;
		private void Page_Load(object sender, System.EventArgs e){
			if(!this.Page.IsPostBack){
  				
				// get categories
 			
				PerformanceCounterCategory [] arrayCategories = PerformanceCounterCategory.GetCategories();
				listCategory.DataSource = arrayCategories;
				listCategory.DataBind();	
				// Preselecting the first category gives loadCategory a selection to read on the
				// first request.
				listCategory.SelectedIndex = 0;
										
				// load counters
				loadCategory();
				
			}
		}

		#region Web Form 設計工具產生的程式碼
		protected override void OnInit(EventArgs e){
			//
			// 設計工具需要此呼叫。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		///		這個方法的內容。
		/// </summary>
		private void InitializeComponent(){    
			this.listCategory.SelectedIndexChanged += new System.EventHandler(this.listCategory_SelectedIndexChanged);
			this.listCounters.SelectedIndexChanged += new System.EventHandler(this.listCounters_SelectedIndexChanged);
			this.listCounterInstances.SelectedIndexChanged += new System.EventHandler(this.listCounterInstances_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private bool getCategory(){
			// Clears the previous result and error so stale output is not shown beside a new
			// message.
			lblError.Text = lblValue.Text = "";
 
			try{
				
				// With no selection SelectedItem is null, so the dereference throws and the catch
				// reports it and returns false.
				strCategory = listCategory.SelectedItem.Value;
				return true;
				
			}catch(Exception){
				
				lblError.Text = "Please select a category";
				return false;
			}
		}
		
		private void listCategory_SelectedIndexChanged(object sender, System.EventArgs e){
			
			// Load Counters
			loadCategory();
				
		}
		
		private void listCounters_SelectedIndexChanged(object sender, System.EventArgs e){
			
			try{
				
				if(!getCategory()) return;
				
				string strCounter = "";
				
				try{
					strCounter = listCounters.SelectedItem.Value;
				}catch(Exception){
					
					lblError.Text = "Please select counter";
					return;
				}

				// check for instance's
 
				listCounterInstances.Items.Clear();
				
				PerformanceCounterCategory pfcCounterCategory = new PerformanceCounterCategory(strCategory);
				
				string [] strInstances = pfcCounterCategory.GetInstanceNames();
				
				// A counter of a category with instances needs an instance name to be made; its first
				// instance gives the help text.
				PerformanceCounter pfcCounter = new PerformanceCounter(strCategory , strCounter , strInstances.Length > 0 ? strInstances[0] : "");
				lblHelpCounter.Text = pfcCounter.CounterHelp;
			
				// With instances the value waits until one is chosen in listCounterInstances;
				// without instances the counter built above is read now.
				if(strInstances.Length > 0){
					listCounterInstances.DataSource = strInstances;
					listCounterInstances.DataBind();
				}else{
					
  				
					// For counters calculated from two samples, the first NextValue on a new
					// counter returns 0, so such counters may show 0 here.
					float fltValue = pfcCounter.NextValue();
					
					lblValue.Text = strCategory + " -> " + strCounter + " = " + fltValue.ToString();
				}
			}catch(InvalidOperationException){
				lblError.Text = "This category doesn't provide any instance information, no accurate data can be returned.";
		}catch(Exception expn){
			lblError.Text = expn.ToString();
		}

		}

		private void listCounterInstances_SelectedIndexChanged(object sender, System.EventArgs e){
			
			if(!getCategory()) return;
			
			string strCounter = "";
				
			try{
				strCounter = listCounters.SelectedItem.Value;
			}catch(Exception){
					
				lblError.Text = "Please select counter";
				return;
			}
				
			string strInstance = "";
			// When the instance list is empty, strInstance stays empty, which is how a counter of
			// a category without instances is opened.
			if(listCounterInstances.Items.Count > 0){
				try{
					strInstance = listCounterInstances.SelectedItem.Value;
				}catch(Exception){
					
					lblError.Text = "Please select instance";
					return;
				}
			}
			
			// build performance object
			
			try{
			
				PerformanceCounter pfcCounter = new PerformanceCounter(strCategory, strCounter, strInstance );
 
				float fltValue = pfcCounter.NextValue();
 
				lblHelpCounter.Text = pfcCounter.CounterHelp;
				lblValue.Text = strCategory + " -> " + strCounter + " -> " + strInstance + " = " + fltValue.ToString();
				
			}catch(InvalidOperationException){
				lblError.Text = "This category doesn't provide any instance information, no accurate data can be returned.";
			}catch(Exception expn){
				lblError.Text = expn.ToString();
			}
		}
		
		private void loadCategory(){
			
			try{
				
				if(!getCategory()) return;
				
				PerformanceCounterCategory pfcCounterCategory = new PerformanceCounterCategory(strCategory);
				// The counter list is rebound here, so it always belongs to the category chosen in
				// this request.
				PerformanceCounter [] arrayCounters = pfcCounterCategory.GetCounters("");
				
				listCounters.DataSource = arrayCounters;
				listCounters.DataBind();
			
				// clear instance's
				listCounterInstances.Items.Clear();
				
				// reset help
				lblHelpCounter.Text = "";
				
				lblHelpCategory.Text = pfcCounterCategory.CategoryHelp;
				
				} catch(Exception expn){
					lblError.Text = expn.ToString();
				}
		}

	}
}
