/*
 * Looks up dictionary rows in named tables of a shared DataSet by building DataTable.Select filter
 * expressions from the caller's key. The lookup methods catch their own errors and return null, so
 * callers must check for null as well as for an empty result.
 */
using System;
using System.Data;

namespace Smis.Core
{
    /// <summary>
    /// 数据字典搜索
    /// </summary>
    public class DictionarySearcher : IDictionarySearcher
    {
        DataSet coreDs;

        /// <summary>
        /// 获取单个匹配的数据字典
        /// </summary>
        /// <param name="name">数据字典名</param>
        /// <param name="key">使用Key查找字典</param>
        public DataRow Get(string name, string key)
        {
            try
            {
                // Matches only the key column. Zero matches, more than one match and a missing
                // table all count as failure and return null.
                DataRow[] rows = coreDs.Tables[name].Select("key = '" + key + "'");
                if (rows.Length != 1) throw new Exception();

                return rows[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     获取多个匹配的数据字典
        /// </summary>
        /// <param name="name">数据字典名</param>
        /// <param name="key">使用Key查找字典</param>
        /// <returns>返回查找到的数据字典</returns>
        public DataRow[] Find(string name, string key)
        {
            try
            {
                DataTable dt = coreDs.Tables[name];
                // Finds rows whose key or name equals the argument exactly. code1 and code2 are
                // added as LIKE matches only for tables whose extended properties flag them, so
                // wildcards in the argument only take effect on those columns.
                string filterString = "key='" + key + "' or name='" + key + "'";
                if (Utility.isTrue(dt.ExtendedProperties["hasCode1"])) filterString += " or code1 like '" + key + "'";
                if (Utility.isTrue(dt.ExtendedProperties["hasCode2"])) filterString += " or code2 like '" + key + "'";

                DataRow[] rows = dt.Select(filterString);
                // No match returns an empty array, not null.
                return rows;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 生成数据字典的表示字符串。
        /// </summary>
        /// <param name="row">查找的数据字典行</param>
        /// <returns>数据字典行的文本表示</returns>
        public string Text(DataRow row)
        {
            // The name column must hold a string; a DBNull there makes the cast throw to the
            // caller.
            return (string)row["name"];
        }

        /// <summary>
        ///     获取多个匹配的数据字典
        /// </summary>
        /// <param name="name">数据字典名</param>
        /// <param name="key">使用Key查找字典</param>
        /// <returns>返回查找到的数据字典</returns>
        public DataRow[] Find(string name, string key, params string[] columnNames)
        {
            try
            {
                // Every listed column is tested with LIKE against the same key, and the tests are
                // joined with OR. Calling with no column names fails on columnNames[0] and returns
                // null.
                string filterString = columnNames[0] + " like '" + key + "'";
                for (int i = 1; i < columnNames.Length; i++) filterString += " or " + columnNames[i] + " like '" + key + "'";
                DataRow[] rows = coreDs.Tables[name].Select(filterString);
                return rows;
            }
            catch
            {
                return null;
            }
        }

        public DictionarySearcher(DataSet ds)
        {
            // The DataSet is held by reference, so later changes to it show up in searches.
            coreDs = ds;
        }
    }
}
