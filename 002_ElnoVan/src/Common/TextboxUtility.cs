/*
 * Removes or detects control characters in text input, meaning characters below space plus DEL
 * (0x7f). CleanText exempts tab and CR/LF only when asked, while IsControlCharacterIncluded always
 * exempts them. CleanTextBox rewrites a WPF TextBox through CleanText and keeps the caret after
 * the same remaining characters.
 */
using System;
using System.Windows.Controls;

namespace ElnoVan.Common
{
    public static class TextBoxUtility
    {
        public static string CleanText(string str, bool allowTab = false, bool allowCrLf = false)
        {
            string sReuslt = string.Copy(str);

            foreach (char ch in str)
            {
                if (allowTab && ch == '\t')
                    continue;

                if (allowCrLf && (ch == '\n' || ch == '\r'))
                    continue;

                // Replace drops every occurrence of that character at once, so a repeat later in
                // the loop finds nothing left; "a\x01b\x01" becomes "ab".
                if ((ch < ' ') || (ch == 0x7f))
                    sReuslt = sReuslt.Replace(ch.ToString(), "");
            }

            return sReuslt;
        }

        public static void CleanTextBox (ref TextBox tb, bool allowTab=false, bool allowCrLf=false)
        {
            int startIndex = tb.SelectionStart;

            string filteredControlCharacter = CleanText(tb.Text, allowTab, allowCrLf);

            // The caret moves back by the number of removed characters that stood before it.
            // For example, with 5 characters, one removed and the caret at 5, it lands at 4.
            startIndex = CleanText(tb.Text.Substring(0, startIndex), allowTab, allowCrLf).Length;

            tb.Text = filteredControlCharacter;
            tb.SelectionStart = startIndex;
        }

        public static bool IsControlCharacterIncluded(string text)
        {
            var result = false;
            if (Argument.IsNullOrEmpty(text))
            {
                return result;
            }
            foreach (var c in text)
            {
                // Tab, LF and CR never count here, unlike CleanText where they depend on the
                // flags.
                if (c == '\t' || c == '\n' || c == '\r')
                {
                    continue;
                }
                if ((c < ' ') || (c == 0x7f))
                {
                    result = true;
                    // The scan stops at the first control character found, since one is enough for
                    // true.
                    break;
                }
            }
            return result;
        }
    }
}
