namespace ElnoVan.Model
{
    /// <summary>
    /// SNMP object identifiers for model, description, name and interface data.
    /// </summary>
    public class OIDs
    {
        /// <summary>
        /// Host Resources MIB-II | Device Description
        /// </summary>
        public const string hrDeviceDescr_1 = "1.3.6.1.2.1.25.3.2.1.3.1";

        /// <summary>
        /// Network Peripheral MIB | Printer Model
        /// </summary>
        public const string netPeripheral_1_1_7_0 = "1.3.6.1.4.1.11.2.3.9.1.1.7.0";

        /// <summary>
        /// System description
        /// </summary>
        public const string sysDescr_0 = "1.3.6.1.2.1.1.1.0";

        /// <summary>
        /// Interface Table | Description
        /// </summary>
        public const string ifDescr_1 = "1.3.6.1.2.1.2.2.1.2.1";

        /// <summary>
        /// Interface Table | Physical Address
        /// </summary>
        public const string ifPhysAddress = "1.3.6.1.2.1.2.2.1.6.";

        public const string prtLexmarkPrinterName = "1.3.6.1.4.1.641.2.1.2.1.2.1";

        public const string sysName_0 = "1.3.6.1.2.1.1.5.0";

    }
}
