/*
 * Checks a text box against a regular expression and, when it does not match, warns that only
 * digits are allowed and empties the box.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DeviceApplication14
{
    /// <summary>
    /// 文本框输入的正则检测
    /// </summary>
    class Tempchange
    {
        /// <summary>
        /// 文本框的内容不符合正则表达式时提示只能输入数字，并清空文本框
        /// </summary>
        /// <param name="box">要检测的文本框</param>
        /// <param name="pattern">正则表达式</param>
        public static void check(TextBox box, string pattern)
        {
            // IsMatch succeeds if the pattern matches anywhere in the text, so only an anchored
            // pattern rejects partial matches.
            if (!Regex.IsMatch(box.Text, pattern))
            {
                MessageBox.Show("只能输入数字");
                box.Text = "";
            }
        }
    }
}
