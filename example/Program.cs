/*
 * Builds a one-table department dictionary in memory and looks up the entry keyed 02. It formats
 * that entry as its key and name, prints it after the station code read from configuration, and
 * logs the query.
 */
using System;
using System.Data;
using Smis.Core;

namespace Example
{
    /// <summary>
    /// 示例：读取工作站代码，检索院系字典并格式化输出，记录日志
    /// </summary>
    class Program
    {
        static void Main()
        {
            SmisConfiguration config = new SmisConfiguration();
            Console.WriteLine("工作站：" + config["StationCode"]);

            DataTable dept = new DataTable("Dept");
            dept.Columns.Add("key", typeof(string));
            dept.Columns.Add("name", typeof(string));
            dept.Rows.Add("01", "计算机系");
            dept.Rows.Add("02", "数学系");
            DataSet ds = new DataSet();
            ds.Tables.Add(dept);

            DataRow row = new DictionarySearcher(ds).Get("Dept", "02");
            // The format splits on "/" and a part starting with "-" is a literal without the dash,
            // so this gives "02 数学系".
            string text = new DataRowFormater("key/- /name", new[] { "/" }).Format(row);
            Console.WriteLine("院系：" + text);

            new LogManager(1024 * 1024).Log("查询院系 " + text);
        }
    }
}
