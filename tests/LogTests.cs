/*
 * Checks LogManager's line format and its rotation over three files in the working directory, and
 * SmisLogMgr's daily file under c:\SmisLog. The constructor deletes the three log files so every
 * test starts with none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Smis.Core.Tests
{
    /// <summary>
    /// 日志记录的测试，日志文件写在测试的输出目录中
    /// </summary>
    public class LogTests
    {
        private readonly string[] files = { "Smis1.log", "Smis2.log", "Smis3.log" };

        public LogTests()
        {
            foreach (string f in files)
                if (File.Exists(f)) File.Delete(f);
        }

        [Fact]
        public void LogWritesTypeDateAndTime()
        {
            new LogManager(1024).Log("开始");

            string line = File.ReadAllLines(files[0])[0];
            // The expected line is "[Normal <short date> <time>] message".
            Assert.StartsWith("[Normal " + DateTime.Today.ToShortDateString() + " ", line);
            Assert.EndsWith("] 开始", line);
        }

        [Fact]
        public void LogRollsOverThreeFiles()
        {
            // A limit of 10 is smaller than any one line, so each call rolls the files. This
            // leaves m4, m3 and m2 at the ends of Smis1 to Smis3.
            LogManager log = new LogManager(10);
            foreach (string msg in new[] { "m1", "m2", "m3", "m4" })
                log.Log(msg);

            Assert.EndsWith("] m4", File.ReadAllText(files[0]).TrimEnd());
            Assert.EndsWith("] m3", File.ReadAllText(files[1]).TrimEnd());
            Assert.EndsWith("] m2", File.ReadAllText(files[2]).TrimEnd());
        }

        [Fact]
        public void LogInReplacesTheDaysServerLog()
        {
            string file = "c:\\SmisLog\\" + DateTime.Now.ToString("yyyyMMdd") + "日志.txt";
            SmisLogMgr mgr = new SmisLogMgr();

            mgr.LogIn(new List<string> { "旧记录" });
            // The second call replaces the day's file rather than appending to it.
            mgr.LogIn(new List<string> { "服务器启动", "连接成功" });

            Assert.Equal(new[] { "服务器启动", "连接成功" }, File.ReadAllLines(file, Encoding.GetEncoding("GB2312")));
        }
    }
}
