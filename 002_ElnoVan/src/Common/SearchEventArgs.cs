using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// Search event args
    /// </summary>
    public class SearchEventArgs : EventArgs
    {        
        /// <summary>
        /// IP Address of Printer
        /// </summary>
        public String ipAddress;

        /// <summary>
        /// MAC Address of Printer
        /// </summary>
        public String macAddress;
        /// <summary>
        /// Position of the device in the caller's search list; the same value appears in
        /// FinishedSearchEventArgs.
        /// </summary>
        public Int32 index;
    }

    /// <summary>
    /// Finished search event args
    /// </summary>
    public class FinishedSearchEventArgs : EventArgs
    {
        public bool success;
        public Int32 index;
    }
}
