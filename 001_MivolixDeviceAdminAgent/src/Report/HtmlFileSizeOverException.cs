using System;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Thrown while building HTML when the text passes the size limit; the caller then sends no HTML.
    /// </summary>
    [Serializable]
    internal class HtmlFileSizeOverException : Exception
    {
        public HtmlFileSizeOverException() : base("size of the html file is too big.")
        {
        }
    }
}
