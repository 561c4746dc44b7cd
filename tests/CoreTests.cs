/*
 * Tests the Utility helpers, the row and object formatters, DictionarySearcher and ObjectCache.
 * The searcher tests share a department table built fresh on each call. An extended property marks
 * code1 as searchable and leaves code2 unmarked, so Find's default columns can be told apart from
 * an explicit column list. The ObjectCache tests rely on reads that remove the entry unless Peek
 * is used.
 */
using System;
using System.Data;
using Smis.Common;
using Xunit;

namespace Smis.Core.Tests
{
    /// <summary>
    /// 工具方法、格式化器、数据字典检索器与对象缓存的测试
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// 建立一个院系字典，院系表的code1可参与检索
        /// </summary>
        private static DataSet BuildDictionary()
        {
            DataTable dept = new DataTable("Dept");
            dept.Columns.Add("key", typeof(string));
            dept.Columns.Add("name", typeof(string));
            dept.Columns.Add("code1", typeof(string));
            dept.Columns.Add("code2", typeof(string));
            // DuplicateDataRow is expected to leave this primary key column empty in its copy.
            dept.PrimaryKey = new[] { dept.Columns["key"] };
            dept.Rows.Add("01", "计算机系", "JSJ", "CS");
            dept.Rows.Add("02", "数学系", "SX", "MATH");
            // Only code1 is marked, so Find without column names should match JSJ but not MATH.
            dept.ExtendedProperties["hasCode1"] = "Y";
            DataSet ds = new DataSet();
            ds.Tables.Add(dept);
            return ds;
        }

        [Fact]
        public void DateToStringPadsMonthAndDay()
        {
            // A month or day below ten gets a leading zero, giving eight digits.
            Assert.Equal("20260305", Utility.DateToString(new DateTime(2026, 3, 5)));
            Assert.Equal("20261211", Utility.DateToString(new DateTime(2026, 12, 11)));
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData("1", true)]
        [InlineData("true", true)]
        [InlineData("yes", true)]
        [InlineData("N", false)]
        [InlineData(2, true)]
        [InlineData(0, false)]
        [InlineData(1.0, false)]
        public void IsTrueByType(object value, bool expected)
        {
            // Booleans pass through, and the strings 1, true and yes are true. Integers are true
            // when nonzero, but the double 1.0 gives false, so it is not treated like the integer
            // 2.
            Assert.Equal(expected, Utility.isTrue(value));
        }

        [Fact]
        public void GetEnvironmentSwitchIgnoresCase()
        {
            Assert.True(Utility.GetEnvironmentSwitch("debug", new[] { "TEST", "DEBUG" }));
            Assert.False(Utility.GetEnvironmentSwitch("debug", new[] { "TEST" }));
            Assert.False(Utility.GetEnvironmentSwitch("debug", null));
        }

        [Fact]
        public void DuplicateDataRowLeavesPrimaryKeyOut()
        {
            DataRow source = BuildDictionary().Tables["Dept"].Rows[0];

            DataRow copy = Utility.DuplicateDataRow(source);

            Assert.Equal(DBNull.Value, copy["key"]);
            Assert.Equal("计算机系", copy["name"]);
            Assert.Equal("CS", copy["code2"]);
        }

        [Fact]
        public void GetCriteriaFindsTrinityByKey()
        {
            // The leading string is not a Trinity and must be skipped, and a key with no match
            // gives null.
            object[] criteria = { "other", new Trinity { Key = "xh", Value = "2026001" }, new Trinity { Key = "bj", Value = "1班" } };

            Assert.Equal("1班", Utility.GetCriteria(criteria, "bj"));
            Assert.Null(Utility.GetCriteria(criteria, "xm"));
        }

        [Fact]
        public void DataRowFormaterJoinsColumnsAndLiterals()
        {
            DataRow row = BuildDictionary().Tables["Dept"].Rows[0];

            // Parts not starting with "-" are column names, so this is 01 + ":" + 计算机系. A missing
            // column makes the whole result empty.
            Assert.Equal("01:计算机系", new DataRowFormater("key/-:/name", new[] { "/" }).Format(row));
            Assert.Equal(string.Empty, new DataRowFormater("key/-:/missing", new[] { "/" }).Format(row));
        }

        [Fact]
        public void ObjectFormaterFindsTypeAndJoinsProperties()
        {
            // The type is found by assembly and full name, and the named properties are read from
            // the object, so Version(4, 8) gives 4, ".", 8.
            ObjectFormater formater = new ObjectFormater("mscorlib", "System.Version", "Major/-./Minor", "/");

            Assert.Equal("4.8", formater.Format(new Version(4, 8)));
        }

        [Fact]
        public void DictionarySearcherGetsAndTextsAnEntry()
        {
            DictionarySearcher searcher = new DictionarySearcher(BuildDictionary());

            DataRow row = searcher.Get("Dept", "02");
            Assert.Equal("数学系", searcher.Text(row));
            // A missing key and a missing table both return null.
            Assert.Null(searcher.Get("Dept", "99"));
            Assert.Null(searcher.Get("Room", "02"));
        }

        [Fact]
        public void DictionarySearcherFindsByKeyNameAndMarkedCodes()
        {
            DictionarySearcher searcher = new DictionarySearcher(BuildDictionary());

            Assert.Equal("01", searcher.Find("Dept", "01")[0]["key"]);
            Assert.Equal("02", searcher.Find("Dept", "数学系")[0]["key"]);
            // A trailing % matches by prefix, here JSJ.
            Assert.Equal("01", searcher.Find("Dept", "JS%")[0]["key"]);
            Assert.Empty(searcher.Find("Dept", "MATH"));
            // An unknown table gives null, while a known table with no match gives an empty array.
            Assert.Null(searcher.Find("Room", "01"));
        }

        [Fact]
        public void DictionarySearcherFindsOverNamedColumns()
        {
            DictionarySearcher searcher = new DictionarySearcher(BuildDictionary());

            // Naming the columns overrides the marking, so code2 is searched and MATH matches.
            DataRow[] rows = searcher.Find("Dept", "MA%", "code1", "code2");

            Assert.Single(rows);
            Assert.Equal("02", rows[0]["key"]);
        }

        [Fact]
        public void ObjectCacheGetTakesOutAndPeekKeeps()
        {
            ObjectCache cache = new ObjectCache();
            string key = cache.Set("张三", "student", "01");
            // The key is the given parts joined with nothing between them: student + 01.
            Assert.Equal("student01", key);
            Assert.Equal(new object[] { key }, cache.Keys);

            Assert.Equal("张三", cache.Peek("student", "01"));
            Assert.Equal("张三", cache.Get("student", "01"));
            Assert.Null(cache.Get("student", "01"));

            cache.Set("李四", "student", "02");
            cache.Remove("student", "02");
            Assert.Null(cache.Peek("student", "02"));

            cache["teacher"] = "王五";
            Assert.Equal("王五", cache["teacher"]);
            // Reading through the indexer also removes the entry, just as Get does.
            Assert.Null(cache["teacher"]);
        }

        [Fact]
        public void CombineKeyWithoutKeysGivesNewKeys()
        {
            ObjectCache cache = new ObjectCache();

            // With no parts a numbered key is generated. The counter is shared with Set on the
            // same cache, so the next key is <null2>.
            Assert.Equal("<null1>", cache.CombineKey());
            Assert.Equal("<null2>", cache.Set("匿名"));
            Assert.Equal("匿名", cache.Get("<null2>"));
        }
    }
}
