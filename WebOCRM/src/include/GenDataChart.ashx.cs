/*
 * Renders a pie or bar chart from two columns of a database table named in the query string, and
 * sends it as a JPEG response. Page_Load checks the session, reads and bounds the parameters, then
 * calls CreatePieChart or CreateBarChart. Each of these opens its own OLE DB connection and fills
 * a DataSet with the quoted data and label columns. It then sets null values to zero, draws the
 * chart, title, colour legend and grand total onto one bitmap, and saves it through the encoder
 * that GetEncoderInfo finds. Both charts use the same layout: a title band, a plot area about
 * width pixels tall, then a legend box.
 */
namespace WebOCRM.include
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.OleDb;
	using System.Configuration;

	/// <summary>
	///		Summary description for GenDataChart.
	/// </summary>
	public class GenDataChart : System.Web.UI.Page

	{
		/// <summary>
		/// Reads tableName, dataColumnName, labelColumnName, title, width and imgtype from the
		/// query string and passes them straight to the chosen drawing method.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (Session["Name"]==null)
			{
				// A request whose session has no "Name" entry is sent to the placeholder page
				// instead of getting a chart.
				Response.Redirect("../include/nothing.aspx");
			}
			string tableName,dataColumnName,labelColumnName,title;
			int width,imgtype;
			
			tableName=Request.QueryString["tableName"];
			dataColumnName=Request.QueryString["dataColumnName"];
			labelColumnName=Request.QueryString["labelColumnName"];
			title=Request.QueryString["title"];

			try
			{
				
				// Convert.ToInt32 gives 0 for a missing parameter, and the range check below turns
				// that into 5000; a non-numeric value throws and also ends as 5000.
				width=Convert.ToInt32(Request.QueryString["width"]);
			}
			catch
			{
				width=5000;
			}

			// The bitmap is width pixels wide and a little over width pixels tall, so this bound
			// also limits the image size.
			if (width<=0 || width>5000)
				width=5000;

			try
			{
				
				// A missing imgtype converts to 0 and draws a bar chart; only a value that fails
				// to parse falls back to 1, the pie.
				imgtype=Convert.ToInt32(Request.QueryString["imgtype"]);
			}
			catch
			{
				imgtype=1;
			}

			// Any value other than 1 selects the bar chart.
			if (imgtype==1)
				this.CreatePieChart(tableName,dataColumnName,labelColumnName,title,width);
			else
				this.CreateBarChart(tableName,dataColumnName,labelColumnName,title,width);

		}

		private void CreatePieChart(string tableName,string dataColumnName,string labelColumnName,string title,int width)
		{

		
			string connstr = ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection conn = new OleDbConnection(connstr);
			conn.Open();

			// Column names are bracket-quoted and the table name must pass the character check,
			// because all three come from the query string.
			string sql = "SELECT " + QuoteColumn(dataColumnName) + ", " + QuoteColumn(labelColumnName) + " FROM " + CheckTableName(tableName);
			OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(sql,conn);
			DataSet myDataSet = new DataSet();

			System.Data.OleDb.OleDbDataAdapter adapter = new OleDbDataAdapter(myCommand);
			try
			{
				adapter.Fill(myDataSet);
			}
			finally
			{
				// The connection is closed as soon as the rows are in the DataSet; drawing works
				// only from the DataSet.
				conn.Close();
			}

			//初始化总数
			float AllTotal = 0;

			float total;
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				// Null cells are written back as 0, because Convert.ToSingle throws on DBNull and
				// the later loops read the same cell again.
				if (myDataSet.Tables[0].Rows[i].IsNull(dataColumnName))
					myDataSet.Tables[0].Rows[i][dataColumnName]=0;
				total = Convert.ToSingle(myDataSet.Tables[0].Rows[i][dataColumnName]);
				AllTotal = AllTotal + total;
			}

			Font fontlabel = new Font("Arial",10);
			Font fonttitle = new Font("楷体_GB2312",12,FontStyle.Bold);

			// Reserves one legend line per row plus one for the total. For example, with a
			// 16-pixel font and 3 rows this is 16*4+15 = 79.
			int labelHeight = fontlabel.Height * (myDataSet.Tables[0].Rows.Count+1)+15;
			int titleHeight = fonttitle.Height + 15;


			int height = width + labelHeight + titleHeight+15;

			int pieWidth= width;	
			// The pie is drawn in a width-by-width square just below the title band.
			Rectangle rect = new Rectangle(0,titleHeight,width,pieWidth);

			ArrayList pieColor = new ArrayList();
			Random rd = new Random();

			
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				// Each row gets a random colour brush, and the same brush is used later for its
				// legend square so the slice and the label match by index.
				pieColor.Add(new SolidBrush(Color.FromArgb(rd.Next(255),rd.Next(255),rd.Next(255))));
			}

			float startPoint = 0;

			Bitmap conv = new Bitmap(width,height);
			Graphics g = Graphics.FromImage(conv);
			SolidBrush fontBrush = new SolidBrush(Color.Black);

			//绘制白色背景；
			g.FillRectangle(new SolidBrush(Color.White),0,0,width,height);

			
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				// Each sweep is the row's share of 360 degrees, and startPoint adds up the sweeps
				// so slices follow one another. For values 1 and 3, the slices span 0 to 90
				// degrees and 90 to 360 degrees.
				g.FillPie((SolidBrush)pieColor[i],rect,startPoint,Convert.ToSingle((myDataSet.Tables[0].Rows[i][dataColumnName]))/AllTotal*360);
				startPoint = startPoint + Convert.ToSingle(myDataSet.Tables[0].Rows[i][dataColumnName])/AllTotal*360;
	
			}

			//绘制标题；
			StringFormat FormatTitle = new StringFormat();
			FormatTitle.Alignment = StringAlignment.Center;
			FormatTitle.LineAlignment = StringAlignment.Center;

			g.DrawString(title,fonttitle,fontBrush,new Rectangle(0,0,width,titleHeight),FormatTitle);

			g.DrawRectangle(new Pen(Color.Black,2),0,height-labelHeight,width,labelHeight);
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				// Legend rows start at the top of the framed box, one font height apart; the
				// square and the text share that offset.
				g.FillRectangle((SolidBrush)pieColor[i],5,height-labelHeight+ fontlabel.Height *i+5,10,10);
				g.DrawString(Convert.ToString(myDataSet.Tables[0].Rows[i][labelColumnName]) + " --- " + Convert.ToString( myDataSet.Tables[0].Rows[i][dataColumnName]),
					fontlabel,fontBrush,20,height-labelHeight+ fontlabel.Height *i+1);
				
			}

			//小计;
			g.DrawString("合计: " + Convert.ToString(AllTotal),fonttitle,fontBrush,5,height-fontlabel.Height-5);

			Response.ContentType = "image/jpeg";
			ImageCodecInfo info = GetEncoderInfo("image/jpeg");
			
			System.Drawing.Imaging.Encoder myEncoder;
			EncoderParameters myEncoderParameters;
			EncoderParameter myEncoderParameter;
			myEncoder = System.Drawing.Imaging.Encoder.Quality; // 参数设置
			myEncoderParameters = new EncoderParameters(1);
			// Sets JPEG quality to 99.
			myEncoderParameter = new EncoderParameter( myEncoder, 99L );
			myEncoderParameters.Param[0] = myEncoderParameter;


			conv.Save(Response.OutputStream,info,myEncoderParameters);

			// The bitmap is already written to the output stream, so the graphics and bitmap can
			// be released here.
			g.Dispose();
			conv.Dispose();//释放内存


		}

		private void CreateBarChart(string tableName,string dataColumnName,string labelColumnName,string title,int width)
		{

		
			string connstr = ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection conn = new OleDbConnection(connstr);
			conn.Open();

			string sql = "SELECT " + QuoteColumn(dataColumnName) + ", " + QuoteColumn(labelColumnName) + " FROM " + CheckTableName(tableName);
			OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(sql,conn);
			DataSet myDataSet = new DataSet();

			System.Data.OleDb.OleDbDataAdapter adapter = new OleDbDataAdapter(myCommand);
			try
			{
				adapter.Fill(myDataSet);
			}
			finally
			{
				conn.Close();
			}

			//初始化总数
			float AllTotal = 0;
			// Tracks the largest single value, used below to scale the bars.
			float MaxTotal = 0;

			float total;
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				if (myDataSet.Tables[0].Rows[i].IsNull(dataColumnName))
					myDataSet.Tables[0].Rows[i][dataColumnName]=0;
				total = Convert.ToSingle(myDataSet.Tables[0].Rows[i][dataColumnName]);
				AllTotal = AllTotal + total;
				MaxTotal = Math.Max(MaxTotal,total);
			}


			Font fontlabel = new Font("Verdana",10);
			Font fonttitle = new Font("楷体_GB2312",15,FontStyle.Bold);

			// As in the pie chart, one line per row plus one for the total.
			int labelHeight = fontlabel.Height * (myDataSet.Tables[0].Rows.Count+1)+15;	///底部有矩形线围起
			int titleHeight = fonttitle.Height + 15;

			int height = width + labelHeight + titleHeight+15;

			ArrayList barColor = new ArrayList();
			Random rd = new Random();

			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				barColor.Add(new SolidBrush(Color.FromArgb(rd.Next(255),rd.Next(255),rd.Next(255))));
			}

			Bitmap conv = new Bitmap(width,height);
			Graphics g = Graphics.FromImage(conv);
			SolidBrush fontBrush = new SolidBrush(Color.Black);

			int barWidth=0;
			int barSpace=10;
			float barHeight = 1;
			int lowPos;
			int halfWidth;
			int count;


			count=myDataSet.Tables[0].Rows.Count;

			lowPos = height-labelHeight;
			halfWidth = width/2;
			// Splits the width into count bars with barSpace gaps on both sides of each. For width
			// 500 and 4 rows, the bar width is (500-50)/4 = 112; Math.Max keeps an empty table
			// from dividing by zero.
			barWidth=(width-(count + 1)*barSpace)/Math.Max(count,1);

			//绘制白色背景；
			g.FillRectangle(new SolidBrush(Color.White),0,0,width,height);

			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				// The divisor is the larger of the grand total and MaxTotal*count/2, so the
				// tallest bar is at most count*halfWidth*2/count, which is width pixels. With
				// values 10 and 30 and width 500, the divisor is max(40, 30) = 40, so the bar for
				// 30 is 30/40*2*250 = 375 pixels.
				barHeight = Convert.ToSingle(myDataSet.Tables[0].Rows[i][dataColumnName]) / (AllTotal > 0 ? Math.Max(AllTotal,MaxTotal*count/2) : AllTotal) *count*halfWidth;
				// Bars rise from lowPos, the top of the legend box; bar i starts at
				// barSpace*(i+1)+barWidth*i, so at 10, then 132 in the example above.
				g.FillRectangle((SolidBrush)barColor[i],barSpace*(i+1)+barWidth*i,lowPos-barHeight,barWidth,barHeight);
			}

			StringFormat FormatTitle = new StringFormat();
			FormatTitle.Alignment = StringAlignment.Center;
			FormatTitle.LineAlignment = StringAlignment.Center;

			g.DrawString(title,fonttitle,fontBrush,new Rectangle(0,0,width,titleHeight),FormatTitle);

			g.DrawRectangle(new Pen(Color.Black,2),0,height-labelHeight,width,labelHeight);
			for(int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
			{
				g.FillRectangle((SolidBrush)barColor[i],5,height-labelHeight+ fontlabel.Height *i+5,10,10);
				g.DrawString(Convert.ToString(myDataSet.Tables[0].Rows[i][labelColumnName]) + " - " + Convert.ToString( myDataSet.Tables[0].Rows[i][dataColumnName]),
					fontlabel,fontBrush,20,height-labelHeight+ fontlabel.Height *i+1);
				
			}

			//小计;
			g.DrawString("合计: " + Convert.ToString(AllTotal),fonttitle,fontBrush,5,height-fontlabel.Height-5);


			Response.ContentType = "image/jpeg";
			ImageCodecInfo info = GetEncoderInfo("image/jpeg");
			
			System.Drawing.Imaging.Encoder myEncoder;
			EncoderParameters myEncoderParameters;
			EncoderParameter myEncoderParameter;
			myEncoder = System.Drawing.Imaging.Encoder.Quality; // 参数设置
			myEncoderParameters = new EncoderParameters(1);
			myEncoderParameter = new EncoderParameter( myEncoder, 99L );
			myEncoderParameters.Param[0] = myEncoderParameter;


			conv.Save(Response.OutputStream,info,myEncoderParameters);

			g.Dispose();
			conv.Dispose();//释放内存


		}

		/// <summary>
		/// Wraps a name in brackets and doubles any ']' so the name stays a single identifier; null
		/// becomes "[]".
		/// </summary>
		private static string QuoteColumn(string name)
		{
			return "[" + (name == null ? "" : name).Replace("]","]]") + "]";
		}

		/// <summary>
		/// Accepts only word characters, dots and brackets, so a qualified name such as dbo.[T]
		/// passes; anything else, or null, throws ArgumentException.
		/// </summary>
		private static string CheckTableName(string name)
		{
			if (name == null || !System.Text.RegularExpressions.Regex.IsMatch(name, @"^[\w\.\[\]]+$"))
				throw new ArgumentException("tableName");
			return name;
		}

		/// <summary>
		/// Returns the first installed GDI+ encoder whose MIME type matches exactly, or null when
		/// none does.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(String mimeType )
		{
			int i;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for (i=0;i<encoders.Length;i++)
			{
				if ( encoders[i].MimeType == mimeType )
					return encoders[i];
			}
			return null;
		}
		

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Attaches Page_Load to the Load event before the base Page initialises.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
