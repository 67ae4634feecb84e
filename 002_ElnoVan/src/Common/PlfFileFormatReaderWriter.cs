using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ElnoVan.Common
{
    /// <summary>
    /// Reads and writes the device list files the client imports: PLF (the XML of PlfFileFormat:
    /// printers/printer with Type, ID, ID2 and the user inputs) and the text list of IDs (one IP
    /// address or DNS name per line).
    /// </summary>
    public static class PlfFileFormatReaderWriter
    {
        /// <summary>
        /// Reads a PLF file; false when it cannot be read as one.
        /// </summary>
        public static bool ReadFile(string filePath, ref PlfFileFormat deviceList)
        {
            try
            {
                using (StreamReader reader = new StreamReader(filePath, Encoding.UTF8))
                {
                    deviceList = (PlfFileFormat)new XmlSerializer(typeof(PlfFileFormat)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (deviceList == null)
            {
                return false;
            }
            if (deviceList.Devices == null)
            {
                deviceList.Devices = new List<PlfFileFormatElement>();
            }
            return true;
        }

        /// <summary>
        /// Writes a PLF file; on failure errorMessage tells why.
        /// </summary>
        public static bool WriteFile(string filePath, PlfFileFormat deviceList, ref string errorMessage)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(filePath, false, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(PlfFileFormat)).Serialize(writer, deviceList);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a text list of IDs: an IP address is of type IpAddress, anything else a DNS name.
        /// </summary>
        public static void ImportText_IDs(string filePath, ref PlfFileFormat deviceList)
        {
            deviceList = new PlfFileFormat() { Devices = new List<PlfFileFormatElement>() };
            foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string id = line.Trim();
                if (id.Length == 0)
                {
                    continue;
                }
                deviceList.Devices.Add(new PlfFileFormatElement()
                {
                    Type = (IPHelper.IsIPAddress(id) ? DeviceInputType.IpAddress : DeviceInputType.DNSName).ToString(),
                    ID = id
                });
            }
        }

        /// <summary>
        /// Writes the IDs of the list, one per line; on failure errorMessage tells why.
        /// </summary>
        public static bool ExportText_IDs(string filePath, PlfFileFormat deviceList, ref string errorMessage)
        {
            try
            {
                List<string> lines = new List<string>();
                foreach (PlfFileFormatElement device in deviceList.Devices)
                {
                    lines.Add(device.ID);
                }
                File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            return true;
        }
    }
}
