namespace Melvovex.Org.Kernel.Framework
{
	/// <summary>
	/// 图表项：the item that ChartItemsCollection holds.
	/// </summary>
	public class ChartItem
	{
	}
}
