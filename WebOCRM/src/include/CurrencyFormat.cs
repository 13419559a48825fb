using System.Globalization;

namespace WebOCRM.include
{
	/// <summary>
	/// 货币格式
	/// </summary>
	public class CurrencyFormat
	{
		/// <summary>
		/// The amount as currency text of the culture ("cn": Chinese yuan, else a culture name such
		/// as "en-US"), with or without the currency symbol.
		/// </summary>
		public static string FormatCurrencyValue(string Culture, double Value, bool ShowSymbol)
		{
			CultureInfo culture = new CultureInfo(Culture == "cn" ? "zh-CN" : Culture);
			return Value.ToString(ShowSymbol ? "C" : "N", culture);
		}
	}
}
