using System;

using ElnoVan.Common;

namespace ElnoVan.Model
{
    /// <summary>
    /// Details about one device found by a search, passed to listeners.
    /// </summary>
    public class SearchModelEventArgs : System.EventArgs
    {
        public string ipAddress;

        public string macAddress;

        public string modelName;

        public Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag dhcp;

        public Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag enpc;

        public string manufacturer;

        public DateTime registeredDate;
    }

    /// <summary>
    /// Reports, by index, whether a search finished successfully.
    /// </summary>
    public class FinishedSearchModelEventArgs : System.EventArgs
    {
        public int index;

        public bool success;
    }

}
