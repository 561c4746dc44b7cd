/*
 * Decides whether a dotted IPv4 address falls within an inclusive range. It turns each of the
 * three addresses into one number and compares the numbers.
 */
using System;

namespace Smis.Core
{
    /// <summary>
    /// IP段校验
    /// </summary>
    public class IPSection
    {
        /// <summary>
        /// 判断一个IP地址是否在一个IP段
        /// </summary>
        /// <param name="userip">需要校验的IP</param>
        /// <param name="ipstart">IP段起始地址</param>
        /// <param name="ipend">IP段截止地址</param>
        public bool IsInIPSection(string userip, string ipstart, string ipend)
        {
            try
            {
                string[] uip = userip.Split('.');
                string[] sip = ipstart.Split('.');
                string[] eip = ipend.Split('.');

                //按整个地址比较，高位段优先
                long u = 0, st = 0, en = 0;
                for (int i = 0; i < 4; i++)
                {
                    u = u * 256 + System.Convert.ToInt32(uip[i]);
                    st = st * 256 + System.Convert.ToInt32(sip[i]);
                    en = en * 256 + System.Convert.ToInt32(eip[i]);
                }
                // Both ends are inclusive, so the start and end addresses themselves return true.
                if (u < st || u > en)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ee)
            {
                // Fewer than four parts, a non-numeric part or a null argument all end up here and
                // count as outside the range.
                Console.WriteLine("判断ip时发生异常："+ee);
                return false;
            }
        }
    }
}
