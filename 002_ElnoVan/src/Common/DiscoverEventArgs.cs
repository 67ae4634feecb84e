/*
 * Event arguments carrying two public string fields, IP and MAC.
 */
using System;

namespace ElnoVan.Common
{
    public class DiscoverEventArgs : EventArgs
    {
        public String IP;
        public String MAC;
    }
}
