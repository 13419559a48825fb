using System;
using System.Drawing;

namespace Melvovex.Org.Kernel.Framework
{
	
	/// <summary>
	/// WebChart Class is responsible for Chart Base class
	/// in which it stores al the datapoints as well as color
	/// information in addition to height/weight of the chart
	/// </summary>
	public abstract class WebChart
	{
		public ChartItemsCollection DataPoints
		{
			get
			{
				return _dataPoints;
			}
			set
			{
				_dataPoints = value;
			}
		}
		
		/// <summary>
		/// Draw method is overloaded by Bar,Pie and 3D Chart to draw
		/// Actual Image
		/// </summary>
		/// <returns> Actual Chart Image in Bitmap</returns>
		public abstract Bitmap Draw();
		
		/// <summary>
		/// SetColor(int index,Color NewColor) method is responsible for
		/// setting color for individual Index
		/// </summary>
		/// <param name="index,NewColor">
		/// index to specify the current index of color in the array
		/// NewColor is the new color to change the index
		/// </param>
		public void SetColor(int index, Color NewColor)
		{
			// Only the upper bound is checked here. A negative index passes this test and fails on
			// the array access instead.
			if (index < _colorLimit)
				_color[index] = NewColor;
			else
				throw new Exception("Color Limit is " + _colorLimit);
		}
		
		/// <summary>
		/// GetColor(int index) method is responsibe for
		/// Geting Color for individual Index
		/// </summary>
		/// <param name="index">
		/// index to specify the current index of color in the array
		/// </param>
		/// <returns>
		/// Color Property of an Index
		/// </returns>
		public Color GetColor(int index)
		{
			if (index < _colorLimit)
				return _color[index];
			else
				throw new Exception("Color Limit is " + _colorLimit);
		}
		
		/// <summary>
		/// This must equal the number of entries in _color. Both accessors use it as the only
		/// bound, so the two must change together.
		/// </summary>
		const int _colorLimit = 12;
		
		/// <summary>
		/// These defaults give each index a color until SetColor replaces it.
		/// </summary>
		Color[] _color = new Color[]{Color.Chocolate,Color.YellowGreen, Color.Olive, Color.DarkKhaki,  Color.Sienna, Color.PaleGoldenrod, Color.Peru, Color.Tan,Color.Khaki, Color.DarkGoldenrod, Color.Maroon, Color.OliveDrab};
		
		ChartItemsCollection _dataPoints = new ChartItemsCollection();   // Data Points for Each Max 12
	}
}
