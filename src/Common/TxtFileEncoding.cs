/*
 * Detects a text file's encoding from its byte-order mark. When no mark is recognised it falls
 * back to a caller-given encoding or the system default. The file-name and one-argument overloads
 * all lead to the FileStream overload that does the check, and that overload puts the stream back
 * at the position it found.
 */
using System;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Smis.Core
{
    public class TxtFileEncoding
    {
        /// <summary>
        /// 除非使用带有encoding参数的打开文件方法时指定了编码参数，不然应该都使用识别编码的方式来读取txt而不是使用默认编码的方式
        /// </summary>
        public TxtFileEncoding()
        {
        }

        #region  GetEncoding获取文件编码
        public static Encoding GetEncoding(String FileName)
        {
            // Encoding.Default is the fallback for files without a recognised mark.
            return GetEncoding(FileName, Encoding.Default);
        }
        /// <summary>
        /// 获取一个文件的编码
        /// </summary>
        /// <param name="stream">被获取的流</param>
        /// <returns>编码类型</returns>
        public static Encoding GetEncoding(FileStream stream)
        {
            return GetEncoding(stream, Encoding.Default);
        }

        /// <summary>
        /// 获取一个文件的编码，并在无法确定时返回给定的默认编码
        /// </summary>
        /// <param name="fileName">指定的文件名</param>
        /// <param name="defaultEncoding">无法确定编码时所返回的指定编码</param>
        /// <returns>编码类型</returns>
        public static Encoding GetEncoding(String fileName, Encoding defaultEncoding)
        {
            // The stream is opened just for the check and closed once the encoding is known.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            Encoding targetEncoding = GetEncoding(fs, defaultEncoding);
            fs.Close();

            return targetEncoding;
        }

        /// <summary>
        /// 获取一个文件的编码，并在无法确定时返回给定的默认编码
        /// </summary>
        /// <param name="stream">被获取的FileStream流</param>
        /// <param name="defaultEncoding">被指定的编码类型</param>
        /// <returns>编码类型</returns>
        public static Encoding GetEncoding(FileStream stream, Encoding defaultEncoding)
        {
            Encoding targetEncoding = defaultEncoding;

            // A null stream, or a file shorter than two bytes, skips detection and gets the
            // default encoding.
            if (stream != null && stream.Length >= 2)
            {
                //保存文件流的前4个字节
                byte byte1 = 0;
                byte byte2 = 0;
                byte byte3 = 0;
                byte byte4 = 0;

                //保存当前Seek位置
                long origPos = stream.Seek(0, SeekOrigin.Current);
                stream.Seek(0, SeekOrigin.Begin);

                byte1 = Convert.ToByte(stream.ReadByte());
                byte2 = Convert.ToByte(stream.ReadByte());
                // Bytes past the end of the file stay 0, so a two-byte file is judged on its first
                // two bytes only.
                if (stream.Length >= 3)
                {
                    byte3 = Convert.ToByte(stream.ReadByte());
                }
                if (stream.Length >= 4)
                {
                    byte4 = Convert.ToByte(stream.ReadByte());
                }

                //根据文件流的前4个字节判断Encoding
                //Unicode {0xFF, 0xFE};
                //BE-Unicode {0xFE, 0xFF};
                //UTF8 {0xEF, 0xBB, 0xBF}
                if (byte1 == 0xFE && byte2 == 0xFF)//UnicodeBe
                {
                    targetEncoding = Encoding.BigEndianUnicode;
                }
                // Little-endian UTF-16 is chosen only when the third byte is not 0xFF. The three
                // checks cannot overlap, because each needs a different first byte.
                if (byte1 == 0xFF && byte2 == 0xFE && byte3 != 0xFF)//Unicode
                {
                    targetEncoding = Encoding.Unicode;
                }
                if (byte1 == 0xEF && byte2 == 0xBB && byte3 == 0xBF)//UTF8
                {
                    targetEncoding = Encoding.UTF8;
                }
                //恢复Seek位置
                stream.Seek(origPos, SeekOrigin.Begin);
            }

            return targetEncoding;
        }
        #endregion
    }
}
