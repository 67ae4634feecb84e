/*
 * Flat device record with the same fields as the nested ApplyDevice, plus an IP address, all
 * freely settable.
 */
namespace ElnoVan.Data
{
    public class ApplyDeviceInfo
    {
        public string ApplyGroup { get; set; }
        public string MACAddres { get; set; }
        public string Groups { get; set; }
        public string Model { get; set; }

        public string IPAddress { get; set; }

        public int AddedInfo { get; set; }

        public string Serial { get; set; }
    }
}
