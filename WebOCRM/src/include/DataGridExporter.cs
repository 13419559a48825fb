using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebOCRM.include
{
	/// <summary>
	/// 导出DataGrid：sends the grid, rendered as HTML, as an attachment of the given name with the
	/// content type that opens it in Office, then ends the response.
	/// </summary>
	public class DataGridExporter
	{
		private DataGrid m_Grid;
		private Page m_Page;
		private string m_ContentType;

		protected DataGridExporter(DataGrid Grid, Page Page, string ContentType)
		{
			m_Grid = Grid;
			m_Page = Page;
			m_ContentType = ContentType;
		}

		public void Export(string FileName)
		{
			if (m_Grid.DataSource != null)
			{
				m_Grid.AllowPaging = false;
				m_Grid.DataBind();
			}
			else
			{
				// The rows shown, from view state; the pager's links render only inside a form.
				m_Grid.PagerStyle.Visible = false;
			}
			StringWriter stringWrite = new StringWriter();
			HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
			m_Grid.RenderControl(htmlWrite);

			System.Web.HttpResponse response = m_Page.Response;
			response.Clear();
			response.Charset = "utf-8";
			response.ContentEncoding = System.Text.Encoding.UTF8;
			response.ContentType = m_ContentType;
			response.AddHeader("Content-Disposition", "attachment; filename=" + FileName);
			response.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
			response.Write(stringWrite.ToString());
			response.End();
		}
	}

	public class DataGridExcelExporter : DataGridExporter
	{
		public DataGridExcelExporter(DataGrid Grid, Page Page)
			: base(Grid, Page, "application/vnd.ms-excel")
		{
		}
	}

	public class DataGridWordExporter : DataGridExporter
	{
		public DataGridWordExporter(DataGrid Grid, Page Page)
			: base(Grid, Page, "application/vnd.ms-word")
		{
		}
	}

	public class DataGridPowerPointExporter : DataGridExporter
	{
		public DataGridPowerPointExporter(DataGrid Grid, Page Page)
			: base(Grid, Page, "application/vnd.ms-powerpoint")
		{
		}
	}
}
