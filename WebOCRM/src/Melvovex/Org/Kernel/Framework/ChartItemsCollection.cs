/*
 * Typed list of ChartItem objects, with CollectionBase's inner List doing all storage and lookup.
 */
using System;
using System.Collections;

namespace Melvovex.Org.Kernel.Framework
{
	public class ChartItemsCollection:CollectionBase
	{
		public ChartItem this[int index]
		{
			// The cast throws if a non-ChartItem was added through the untyped IList interface.
			get{return (ChartItem)List[index];}
			set{List[index]=value;}
		}
		/// <summary>
		/// Returns the new item's index.
		/// </summary>
		public int Add(ChartItem value){return (List.Add(value));}
		public int IndexOf(ChartItem value){return (List.IndexOf(value));}
		public bool Contains(ChartItem value){return (List.Contains(value));}
		public void Remove(ChartItem value){List.Remove(value);}
	}
}
