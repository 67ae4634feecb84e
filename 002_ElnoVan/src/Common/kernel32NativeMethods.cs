/*
 * Imports GetPrivateProfileString to read INI values. The call copies the key's value, or
 * lpDefault when the key is missing, into a StringBuilder of nSize characters and returns the
 * number of characters copied.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ElnoVan.Common
{
    internal static class kernel32NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal extern static UInt32 GetPrivateProfileString(
            String lpAppName,
            String lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            UInt32 nSize,
            String lpFileName);
    }
}
