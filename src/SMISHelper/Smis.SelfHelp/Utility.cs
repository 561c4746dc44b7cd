/*
 * Static helpers that format dates as compact strings, interpret loosely typed flags, match a
 * value against a list, copy data rows without their primary key, and pick a value out of a
 * criteria array.
 */
using System;
using System.Data;
using Smis.Common;

namespace Smis.Core
{
	public class Utility
	{
        /// <summary>
        /// 将日期对象转化为字符串，格式为：年月日
        /// </summary>
        /// <param name="d">日期对象</param>
        /// <returns>格式化后的字符串</returns>
        public static string DateToString(DateTime d)
        {
            string year = d.Year.ToString();
            string mon;
            int m = d.Month;
            // Month and day are zero-padded to two digits, so month 3 and day 5 yield "0305" after
            // the year; the year itself is not padded.
            if (m < 10)
                mon = "0" + m.ToString();
            else
                mon = m.ToString();
            string day;
            int dd = d.Day;
            if (dd < 10)
                day = "0" + dd.ToString();
            else
                day = dd.ToString();
            return year + mon + day;
        }

		/// <summary>
		/// 判断对象的值是否为真
		/// </summary>
		/// <param name="value">bool数据类型、int类型或者字符串类型，字符串类型的"1"或以"T"、"Y"开头的为真，否则为假</param>
		/// <returns>bool变量，如果参数类型转换失败，则返回false</returns>
		public static bool isTrue(object value)
		{
			try
			{
				// Null, and any type other than bool, string or int, falls through to false.
				if (value is bool)
					return (bool)value;
				else if (value is string)
				{
					string sValue = (string)value;
					sValue = sValue.ToUpper();
					// After upper-casing, "1", "true", "Yes" and "y" count as true, while "0",
					// "no" and "" count as false.
					if (sValue == "1" || sValue.StartsWith("T") || sValue.StartsWith("Y"))
						return true;
					else
						return false;
				}
				else if (value is int)
					return ((int)value == 0 ? false : true);
				return false;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

        /// <summary>
        /// 判断value是否是与环境变量的值一致
        /// </summary>
        /// <param name="value">需要判断的值</param>
        /// <param name="env">环境变量数组</param>
        /// <returns>如果匹配一个，则返回true，否则为false</returns>
		public static bool GetEnvironmentSwitch(string value, string[] env)
		{
			if (env == null)
				return false;
			if (value == null)
				return false;
			// The match is exact apart from case, e.g. "debug" matches "DEBUG" but not "DEBUG1".
			value = value.ToUpper();
			foreach (string c in env)
			{
				if (value == c.ToUpper())
					return true;
			}
			return false;
		}

		/// <summary>
		/// 将原始数据进行DataRow(数据行)的克隆，主键列不复制
		/// </summary>
		/// <param name="source">原始数据行</param>
		/// <returns>克隆后的数据行</returns>
		public static System.Data.DataRow DuplicateDataRow(System.Data.DataRow source)
		{
            System.Data.DataTable table = source.Table;
            // NewRow gives a detached row with the table's schema; the caller must add it to
            // table.Rows.
            System.Data.DataRow result = table.NewRow();

            System.Data.DataColumn[] keys = table.PrimaryKey;
            int count = keys == null ? 0 : keys.Length;
            try
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    int j = 0;
                    for (j = 0; j < count; j++)
                    {
                        if (keys[j].Ordinal == i)
                            break;
                    }
                    // j reaches count only when column i is not a key column. For example, with
                    // key column ID and columns ID, Name and Age, only Name and Age are copied and
                    // ID keeps its default. An exception stops the copying and leaves the
                    // remaining columns at their defaults.
                    if (j >= count)
                        result[i] = source[i];
                }
            }
            catch
            {
            }
			return result;
		}

		/// <summary>
		/// 从查询条件数组中获取满足key对应的查询条件的值
		/// </summary>
		/// <param name="objs">查询条件数组</param>
		/// <param name="key">需要查询查询条件的key值</param>
		/// <returns>满足条件的value值，没有则返回null</returns>
		public static string GetCriteria(object[] objs, string key)
		{
			try
			{
				foreach (object obj in objs)
				{
					// The first Trinity whose Key equals key wins, and other elements are skipped;
					// a null array ends in the catch and returns null.
					if (obj is Trinity)
					{
						Trinity trin = (Trinity)obj;
						if (trin.Key == key)
							return trin.Value;
					}
				}
			}
			catch
			{ }
			return null;
		}
	}
}
