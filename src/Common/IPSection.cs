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

                if (System.Convert.ToInt32(uip[0]) < System.Convert.ToInt32(sip[0])||System.Convert.ToInt32(uip[0])>System.Convert.ToInt32(eip[0]))
                {
                    return false;
                }
                if (System.Convert.ToInt32(uip[1]) < System.Convert.ToInt32(sip[1]) || System.Convert.ToInt32(uip[1]) > System.Convert.ToInt32(eip[1]))
                {
                    return false;
                }
                if (System.Convert.ToInt32(uip[2]) < System.Convert.ToInt32(sip[2]) || System.Convert.ToInt32(uip[2]) > System.Convert.ToInt32(eip[2]))
                {
                    return false;
                }
                if (System.Convert.ToInt32(uip[3]) < System.Convert.ToInt32(sip[3]) || System.Convert.ToInt32(uip[3]) > System.Convert.ToInt32(eip[3]))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ee)
            {
                Console.WriteLine("判断ip时发生异常："+ee);
                return false;
            }
        }
    }
}
