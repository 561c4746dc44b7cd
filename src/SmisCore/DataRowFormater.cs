/*
 * Builds one string from a DataRow by splitting a format string into tokens. Tokens that start
 * with '-' are literal text, the rest are column names, and they are filled in order.
 */
using System;

using System.Data;
namespace Smis.Core
{
    /// <summary>
    ///      对数据行（System.Data.DataRow）格式化.
    /// </summary>
    /// <example>
    ///    DataRowFormater sub = new DataRowFormater("<./>SID/<-:>Desc",@"-DeptRow/,:");
    ///     string result =  sub.Format(row);
    ///     将row中DeptInfo的SID和Desc列的值组合为一个字符串输出.
    /// </example>
    public class DataRowFormater
    {
        private string[] ruleTexts;
        private string formatStr;

        /// <summary>
        /// 构造格式化类.format中的非特殊字符串必须为列的名称.如果要输出一个字符串,请加上前缀'-'.例如"-1班级"
        /// </summary>
        /// <param name="format">杂项</param>
        /// <param name="splitText">杂项</param>
        public DataRowFormater(string format, string[] splitText)
        {
            // Separators are dropped and empty tokens removed. For example, format "-Dept:|SID"
            // with separator "|" gives the tokens "-Dept:" and "SID", and formatStr becomes
            // "{0}{1}".
            ruleTexts = format.Split(splitText, StringSplitOptions.RemoveEmptyEntries);

            formatStr = "";
            for (int i = 0; i < ruleTexts.Length; i++) formatStr += "{" + string.Format("{0}", i) + "}";
        }

        /// <summary>
        /// 对指定的对象按照构造函数定义的格式输出字符串
        /// </summary>
        /// <param name="row">
        /// 输出为字符串格式的DataRow对象
        /// </param>
        /// <returns>
        /// 返回：　输出后的字符串
        /// </returns>
        public string Format(DataRow row)
        {
            string result = string.Empty;
            try
            {
                object[] ruleTextMap = new object[ruleTexts.Length];
                for (int i = 0; i < ruleTexts.Length; i++)
                {
                    string str = ruleTexts[i];
                    // Literal text is passed as an argument rather than placed in formatStr, so
                    // braces inside it need no escaping. In the example above, a row with SID 12
                    // gives "Dept:12".
                    if (str.StartsWith("-"))
                        ruleTextMap[i] = str.Substring(1);
                    else
                        ruleTextMap[i] = row[str];
                }
                result = string.Format(formatStr, ruleTextMap);
            }
            catch { }
            return result;

        }

    }
}
