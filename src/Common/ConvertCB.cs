/*
 * Turns a string of digits into Roman-numeral text one character at a time. Each digit is mapped
 * on its own and the pieces are concatenated, so place value is not taken into account.
 */
namespace Smis.Core
{
    /// <summary>
    /// 数字转罗马数字
    /// </summary>
    public class ConvertCB
    {



        #region ConvertNumToRoma
        /// <summary>
        /// 数字转罗马数字
        /// </summary>
        /// <param name="number">要转化的数字字符串</param>
        public static string ConvertNumToRoma(string number)
        {
            // Each character fills the matching slot of stlist. A character that is not a digit
            // leaves its slot null, and appending null later adds nothing.
            char[] numberlist = number.ToCharArray();
            string[] stlist = new string[numberlist.Length];
            for (int i = 0; i < numberlist.Length; i++)
            {
                // Zero maps to "X". So "305" yields "III" + "X" + "V" = "IIIXV", and "12" yields
                // "I" + "II" = "III".
                if (numberlist[i] == '0')
                {
                    stlist[i] = "X";
                }
                if (numberlist[i] == '1')
                {
                    stlist[i] = "I";
                }
                if (numberlist[i] == '2')
                {
                    stlist[i] = "II";
                }
                if (numberlist[i] == '3')
                {
                    stlist[i] = "III";
                }
                if (numberlist[i] == '4')
                {
                    stlist[i] = "IV";
                }
                if (numberlist[i] == '5')
                {
                    stlist[i] = "V";
                }
                if (numberlist[i] == '6')
                {
                    stlist[i] = "VI";
                }
                if (numberlist[i] == '7')
                {
                    stlist[i] = "VII";
                }
                if (numberlist[i] == '8')
                {
                    stlist[i] = "VIII";
                }
                if (numberlist[i] == '9')
                {
                    stlist[i] = "IX";
                }
            }
            string roma = "";
            // Slots are joined in input order. An empty input returns an empty string, while a
            // null input throws at ToCharArray.
            for (int j = 0; j < stlist.Length; j++)
            {
                roma += stlist[j];
            }
            return roma;
        }
        #endregion

    }
}
