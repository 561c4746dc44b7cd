/*
 * Writes a list of lines to a GB2312-encoded text file. It creates the directory when needed and
 * either appends to an existing file or replaces it. TxtPath and TxtName only hold values;
 * TxtWrite takes its own folder and name arguments and does not read them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
#region 命名空间
using System.Data.Odbc;
using System.Data.Common;
using System.Data.SqlTypes;
#endregion


namespace Smis.Core
{
    /// <summary>
    /// txt操作类
    /// </summary>
    public class TxtConsole
    {
        #region 声明变量
        private string path;
        private string name;
        #endregion
        #region 属性
        /// <summary>
        /// txt存放文件路径
        /// </summary>
        public string TxtPath
        {
            get { return path;}
            set { path = value;}
        }
        /// <summary>
        /// txt存放文件名称
        /// </summary>
        public string TxtName
        {
            get { return name; }
            set { name = value;}
        }
        public TxtConsole()
        {
        }
        #endregion

        /// <summary>
        /// 读取文档
        /// </summary>
        public void TxtRead() { }
        /// <summary>
        /// 写信息文档
        /// </summary>
        /// <param name="msg">写入的内容</param>
        /// <param name="fileName">文件的名称</param>
        /// <param name="filePath">路劲</param>
        /// <param name="bz">是否删除原有信息bool类型</param>
        public void TxtWrite(List<string> msg,string fileName,string filePath,bool bz)
        {
            // filePath and fileName are joined by plain concatenation, so filePath must end with a
            // directory separator for the file to land inside the created folder.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            FileInfo f = new FileInfo(filePath + fileName);
            if (f.Exists)
            {
                // With bz set, the old file is deleted first and the Append open below creates it
                // afresh. Without bz, new lines go after the existing content.
                if (bz)
                {
                    f.Delete();
                }
                // Failures while opening the file happen outside the try and reach the caller.
                // Only failures while writing are caught.
                FileStream fs = new FileStream(filePath + fileName, FileMode.Append);
                StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
                try
                {
                    foreach (string text in msg)
                    {
                        sw.WriteLine(text);
                        // Flushing after every line pushes each line to the file as soon as it is
                        // written, so lines written before a failure are kept.
                        sw.Flush();
                    }
                }
                catch (Exception ex)
                {
                    // Write errors are only printed to the console, and the caller gets no signal
                    // that the list was not fully written.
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
            else
            {
                // A file that did not exist is created with the same encoding and the same
                // per-line writing as the branch above.
                FileStream fs = new FileStream(filePath + fileName, FileMode.Create);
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
    }
}
