/*
 * Appends timestamped lines to a small fixed set of rotating log files in the working directory.
 * Each Log call opens the current file through openLog, writes one line and closes it, so no
 * stream stays open between calls. Before appending, openLog checks the size of the first file;
 * when it exceeds the limit given to the constructor, every file is shifted one slot down the list
 * and the last one is dropped.
 */
using System;
using System.IO;
using Smis.Common;

namespace Smis.Core
{
    /// <summary>
    /// 日志管理器，提供日志记录，日志记录可以分文件记录
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Order matters: index 0 is always the file written to, higher indexes hold older content,
        /// and the last entry is deleted on rotation.
        /// </summary>
        private string[] logFiles = new string[]{"Smis1.log", "Smis2.log", "Smis3.log"}; //日志记录文件名称数组，可以定义与此最大数量的文件记录日志
        private string currentLog; //当前打开的日志记录
        private long maxFileLength; //单个日志文件最大长度

        /// <summary>
        /// 初始化日志管理器
        /// </summary>
        /// <param name="maxFileLen">单个日志文件的长度</param>
        public LogManager(long maxFileLen)
        {
            maxFileLength = maxFileLen;
            currentLog = logFiles[0]; //当前日志文件为第一个记录文件
        }

        /// <summary>
        /// 获取文件的大小
        /// </summary>
        /// <param name="fn">文件名称</param>
        /// <returns>文件大学，如果不存在，则为0</returns>
        private long getFileSize(string fn)
        {
            // A missing file makes FileInfo.Length throw, so absence is reported as size 0 and
            // never triggers rotation.
            try
            {
                FileInfo fi = new FileInfo(fn);
                return fi.Length;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 打开用于记录日志的文件
        /// </summary>
        /// <returns>日志记录文件的流</returns>
        private StreamWriter openLog()
        {
            long length = this.getFileSize(currentLog); //当前日志文件长度不得大于设定的最大文件长度

            // Example with limit 1000 and Smis1.log at 1500 bytes: Smis3.log is deleted, Smis2
            // moves to Smis3, Smis1 moves to Smis2, and AppendText below creates a fresh
            // Smis1.log. A size equal to the limit does not rotate.
            if (length > maxFileLength)
            {
                //当前文件超过最大长度，则按日志文件顺序逆向顺序命名日志文件
                int k = this.logFiles.Length - 1;
                if (File.Exists(this.logFiles[k]))
                    File.Delete(logFiles[k]);
                // Walking from the end backwards frees each target name before something is moved
                // into it.
                for (; k > 0; k--)
                {
                    if (File.Exists(logFiles[k - 1]))
                        File.Move(logFiles[k - 1], logFiles[k]);
                }
            }
            return File.AppendText(currentLog);
        }

        /// <summary>
        /// 记录一项日志信息，并指定异常类型
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="type">异常类型</param>
        public void Log(string msg, ExceptionType type)
        {
            // Any failure while opening or writing is swallowed, so logging never passes an
            // exception to the caller.
            try
            {
                StreamWriter sw = this.openLog(); //打开当前的日志文件

                // Produces lines such as "[Normal <date> <time>] msg", using the current culture's
                // short date and time formats.
                sw.WriteLine("[{0} {1} {2}] {3}", type.ToString(), System.DateTime.Today.ToShortDateString(),
                    System.DateTime.Now.ToShortTimeString(), msg); //写入日志文件
                sw.Close(); //日志记录完毕，关闭日志文件
            }
            catch
            {
                //日志记录失败，则不进行任何后续的动作
            }
        }

        /// <summary>
        /// 记录一项日志信息
        /// </summary>
        /// <param name="msg">日志信息</param>
        public void Log(string msg)
        {
            Log(msg, ExceptionType.Normal);
        }
    }
}
