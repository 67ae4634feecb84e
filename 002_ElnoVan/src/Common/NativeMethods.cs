using System.Runtime.InteropServices;

namespace ElnoVan.Common
{
    internal static class NativeMethods
    {
        /// <summary>
        /// The returned IntPtr handle must be released with CloseHandle. Unicode marshalling
        /// selects the wide-character entry point.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal extern static System.IntPtr CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            System.IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            System.IntPtr hTemplateFile
        );

        /// <summary>
        /// The byte count is passed separately from the array and must not exceed the array length.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal extern static bool WriteFile(
            System.IntPtr hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten,
            System.IntPtr lpOverlapped
        );

        /// <summary>
        /// nNumberOfBytesToRead must not exceed lpBuffer's length; lpNumberOfBytesRead gives the
        /// count actually filled.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal extern static bool ReadFile(
            System.IntPtr hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToRead,
            out uint lpNumberOfBytesRead,
            System.IntPtr lpOverlapped
        );

        [DllImport("kernel32.dll")]
        internal extern static bool CloseHandle(
            System.IntPtr hNamedPipe
        );
    }
}
