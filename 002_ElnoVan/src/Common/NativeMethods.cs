/*
 * Declares the P/Invoke entry points used inside the assembly: kernel32 handle I/O, and user32
 * calls that find, activate and flash windows and change a window's system menu. A handle from
 * CreateFile is used with ReadFile or WriteFile and released with CloseHandle. The user32 part
 * also holds the enumeration callback type, the FLASHWINFO structure with its flag values, and the
 * command, message and key codes used with the system menu.
 */
using System.Runtime.InteropServices;

namespace ElnoVan.Common
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns a raw Win32 handle; on failure Win32 gives INVALID_HANDLE_VALUE (-1), not zero,
        /// so test against that.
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
        /// With lpOverlapped set to IntPtr.Zero the call is synchronous; lpNumberOfBytesWritten may
        /// be smaller than requested, so read it back.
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
        /// A true result with zero bytes read marks the end of the data.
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
    

        // user32: finding the setting helper's windows and bringing them forward (NdSettingModalView).
        internal delegate bool WNDENUMPROC(System.IntPtr hWnd, System.IntPtr lParam);

        /// <summary>
        /// Sequential layout matches the native struct; cbSize must be set to Marshal.SizeOf of
        /// this struct before FlashWindowEx is called.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct FLASHWINFO
        {
            public uint cbSize;
            public System.IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        internal enum FLASHW : uint
        {
            FLASHW_STOP = 0,
            FLASHW_CAPTION = 1,
            FLASHW_TRAY = 2,
            /// <summary>
            /// FLASHW_ALL is CAPTION plus TRAY (1 + 2), so both the caption and the taskbar button
            /// flash.
            /// </summary>
            FLASHW_ALL = 3,
        }

        /// <summary>
        /// Passing null for either argument makes that argument match any window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal extern static System.IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        internal extern static uint GetWindowThreadProcessId(System.IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// The callback returns true to continue and false to stop; its delegate must stay
        /// reachable until EnumWindows returns.
        /// </summary>
        [DllImport("user32.dll")]
        internal extern static bool EnumWindows(WNDENUMPROC lpEnumFunc, System.IntPtr lParam);

        [DllImport("user32.dll")]
        internal extern static bool SetForegroundWindow(System.IntPtr hWnd);

        [DllImport("user32.dll")]
        internal extern static bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// nMaxCount counts the terminating null, so the StringBuilder capacity should be at least
        /// that large.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal extern static int GetClassName(System.IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);

        // user32: greying out a progress window's close box.
        internal const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// With MF_BYCOMMAND, the item passed to EnableMenuItem is a command ID such as SC_CLOSE,
        /// not a position.
        /// </summary>
        internal const uint MF_BYCOMMAND = 0x0000;
        internal const uint MF_GRAYED = 0x0001;
        // the messages ReportProgressWindow drops so that it is not closed
        internal const int WM_SYSKEYDOWN = 0x0104;
        internal const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// A WM_SYSKEYDOWN whose wParam is VK_F4 is the Alt+F4 key press.
        /// </summary>
        internal const int VK_F4 = 0x73;

        /// <summary>
        /// With bRevert false the call returns the window's own system menu handle, which
        /// EnableMenuItem can then change.
        /// </summary>
        [DllImport("user32.dll")]
        internal extern static System.IntPtr GetSystemMenu(System.IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        internal extern static bool EnableMenuItem(System.IntPtr hMenu, uint uIDEnableItem, uint uEnable);
    }
}
