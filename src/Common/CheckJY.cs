/*
 * Checks that a string is two integers separated by exactly one slash, and returns false for any
 * other shape.
 */
using System;

namespace Smis.Core
{
    /// <summary>
    /// 房号校验类
    /// </summary>
    public class CheckJY
    {
        /// <summary>
        /// 房号校验
        /// </summary>
        /// <param name="pm">房号</param>
        /// <returns>校验状态</returns>
        public static bool isJY(String pm)
        {
            bool isTrue = true;
            // IndexOf returns -1 when there is no slash and 0 when the string starts with one.
            // Both fail the > 0 test, so "/3" is rejected here. A null argument throws rather than
            // returning false.
            int valueNum = pm.IndexOf('/');
            if (valueNum > 0)
            {
                string[] value = pm.Split('/');
                // Exactly two parts means exactly one slash. "12/3" passes, while "12/3/4" splits
                // into three parts and fails.
                if (value.Length == 2)
                {
                    foreach (string d in value)
                    {
                        try
                        {
                            // Only the exception matters here. An empty part, as in "12/", throws
                            // FormatException and sets the result to false.
                            Convert.ToInt32(d);
                        }
                        catch
                        {
                            isTrue = false;
                        }
                    }
                }
                else
                {
                    isTrue = false;
                }
            }
            else
            {
                isTrue = false;
            }
            return isTrue;
        }
    }
}
