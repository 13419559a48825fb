using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;

namespace WebOCRM.include
{
	/// <summary>
	/// 校验类型
	/// </summary>
	public enum CheckType
	{
		IsNotEmpty,
		IsDate,
		IsDecimal,
		IsInt,
		IsEMail
	}

	/// <summary>
	/// 一项校验：the field's name, its value and the check it must pass.
	/// </summary>
	public class ValidateInfo
	{
		public string Name;
		public string Value;
		public CheckType Type;

		public ValidateInfo(string Name, string Value, CheckType Type)
		{
			this.Name = Name;
			this.Value = Value;
			this.Type = Type;
		}
	}

	/// <summary>
	/// 校验器：runs a list of ValidateInfo and lists the failed ones.
	/// </summary>
	public class Validator
	{
		/// <summary>
		/// One row (字段, 错误) per failed check, none when all pass. An empty value fails only
		/// IsNotEmpty.
		/// </summary>
		public static DataTable ValidateList(ArrayList List)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("字段", typeof(string));
			dt.Columns.Add("错误", typeof(string));
			foreach (ValidateInfo info in List)
			{
				string error = Check(info.Value == null ? "" : info.Value.Trim(), info.Type);
				if (error != null)
				{
					dt.Rows.Add(new object[] { info.Name, error });
				}
			}
			return dt;
		}

		private static string Check(string value, CheckType type)
		{
			if (value == "")
			{
				return type == CheckType.IsNotEmpty ? "不能为空" : null;
			}
			DateTime date;
			decimal number;
			int whole;
			switch (type)
			{
				case CheckType.IsDate:
					return DateTime.TryParse(value, out date) ? null : "不是有效的日期";
				case CheckType.IsDecimal:
					return decimal.TryParse(value, out number) ? null : "不是有效的数字";
				case CheckType.IsInt:
					return int.TryParse(value, out whole) ? null : "不是有效的整数";
				case CheckType.IsEMail:
					return Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? null : "不是有效的电子邮件地址";
			}
			return null;
		}
	}
}
