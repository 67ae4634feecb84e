using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Input and output information of file.
    /// </summary>
    public class FileParameters
    {
        /// <summary>
        /// Enum values are turned into the lowercase strings the device expects; a value missing
        /// from a map makes the setter throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ScanFormatType, string> FormatTypeMap =
            new Dictionary<ScanFormatType, string>
            {
                {ScanFormatType.Pdf, "pdf"},
                {ScanFormatType.Jpeg, "jpeg"},
                {ScanFormatType.Tiff, "tiff"},
                {ScanFormatType.MultiTiff, "multi-tiff"}
            };

        private static readonly Dictionary<ScanCompressionRatioType, string>
            CompressionRatioTypeMap =
                new Dictionary<ScanCompressionRatioType, string>
                {
                    {ScanCompressionRatioType.High, "high"},
                    {ScanCompressionRatioType.Middle, "middle"},
                    {ScanCompressionRatioType.Low, "low"}
                };

        /// <summary>
        /// None maps to an empty array, not null, so a permissions list is still set even when no
        /// permission is granted.
        /// </summary>
        private static readonly Dictionary<ScanPdfUserAccessPermissionsType, string[]>
            AccessPermissionTypeMap =
                new Dictionary<ScanPdfUserAccessPermissionsType, string[]>
                {
                    {ScanPdfUserAccessPermissionsType.PrintAndModify, new[] {"print", "modify"}},
                    {ScanPdfUserAccessPermissionsType.Print, new[] {"print"}},
                    {ScanPdfUserAccessPermissionsType.Modify, new[] {"modify"}},
                    {ScanPdfUserAccessPermissionsType.None, new string[0]}
                };

        /// <summary>
        /// file name header.
        /// </summary>
        public string file_header_name { get; set; }

        /// <summary>
        /// save file format on device.
        /// </summary>
        public string format { get; set; }

        /// <summary>
        /// save file compression ratio on device.
        /// </summary>
        public string compression_ratio { get; set; }

        /// <summary>
        /// set the password for open the PDF on device.
        /// </summary>
        public string pdf_user_password { set; get; }

        /// <summary>
        /// set the password for changing the permission on device.
        /// </summary>
        public string pdf_owner_password { set; get; }

        /// <summary>
        /// set the access permissions to open the PDF on device.
        /// </summary>
        public IEnumerable<string> pdf_user_access_permissions { set; get; }

        /// <summary>
        /// Set the format.
        /// </summary>
        /// <param name="type">format</param>
        public void SetFormat(ScanFormatType type)
        {
            // Only the four listed formats are accepted; any other enum value throws
            // KeyNotFoundException.
            format = FormatTypeMap[type];
        }

        /// <summary>
        /// Set the compression ratio.
        /// </summary>
        /// <param name="type">compression ratio</param>
        public void SetCompressionRatio(ScanCompressionRatioType type)
        {
            compression_ratio = CompressionRatioTypeMap[type];
        }

        /// <summary>
        /// Set the access permissions to open the PDF on device.
        /// </summary>
        /// <param name="permissions">access permissions</param>
        public void SetPdfUserAccessPermissions(ScanPdfUserAccessPermissionsType permissions)
        {
            // The shared static array is handed out as is, so every instance set to the same
            // permission refers to the same array.
            pdf_user_access_permissions = AccessPermissionTypeMap[permissions];
        }
    }
}
