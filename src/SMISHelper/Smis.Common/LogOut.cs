/*
 * Writes a batch of text lines to a per-day file in a fixed folder on drive C, encoded as GB2312.
 * LogIn builds the file name from the current date, creates the folder when needed, and writes
 * each line with an immediate flush. Any existing file for the same day is deleted first, so after
 * each call that day's file holds only the lines from that call. Failures are printed to the
 * console instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Smis.Core
{
    public class SmisLogMgr
    {
        //记录服务器日志
        public void LogIn(List<string> msg)
        {
            if (!Directory.Exists("c:\\SmisLog\\"))
            {
                Directory.CreateDirectory("c:\\SmisLog\\");
            }
            DateTime now = DateTime.Now;
            // The date in yyyyMMdd form followed by the fixed suffix gives one file name per
            // calendar day.
            string fn = now.ToString("yyyyMMdd") + "日志.txt";
            FileInfo fi = new FileInfo("c:\\SmisLog\\" + fn);
            try
            { 
                if (fi.Exists)
                {
                    // Because the file was just deleted, opening it in Append mode starts from an
                    // empty file.
                    fi.Delete();
                    FileStream fs = new FileStream("c:\\SmisLog\\" + fn, FileMode.Append);
                    StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
                    try
                    {
                        foreach (string text in msg)
                        {
                            sw.WriteLine(text);
                            // Flushing after every line keeps the lines already written on disk if
                            // a later write fails.
                            sw.Flush();
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("数据文件写入信息失败:" + e.Message);
                    }
                    finally
                    {
                        sw.Close();
                        sw = null;
                        fs.Close();
                        fs = null;
                    }
                }
                else
                {
                    FileStream fs = new FileStream("c:\\SmisLog\\" + fn, FileMode.Append);
                    StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
                    try
                    {
                        foreach (string text in msg)
                        {
                            sw.WriteLine(text);
                            sw.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("数据文件写入信息失败:" + ex.Message);
                    }
                    finally
                    {
                        sw.Close();
                        sw = null;
                        fs.Close();
                        fs = null;
                    }
                }
            }              
            catch(Exception ex)
            {
                // This outer catch covers the delete and the creation of the stream, which the
                // inner handlers do not.
                Console.WriteLine("数据文件未能打开，详细信息如下:" + ex.Message);
            }

        }

        public void LogOut(List<object> msg)
        {

        }
    }

}
