using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Input and output information on the folder.
    /// </summary>
    public class FolderParameters
    {
        /// <summary>
        /// Only CIFS and FTP are mapped; any other protocol value throws KeyNotFoundException in
        /// SetProtocol.
        /// </summary>
        private static readonly Dictionary<ScanProtocolType, string> ProtocolTypeMap =
            new Dictionary<ScanProtocolType, string>
            {
                {ScanProtocolType.Cifs, "cifs"},
                {ScanProtocolType.Ftp, "ftp"}
            };

        private static readonly Dictionary<ScanFtpTransferModeType, string>
            FtpTransferModeTypeMap =
                new Dictionary<ScanFtpTransferModeType, string>
                {
                    {ScanFtpTransferModeType.Active, "active"},
                    {ScanFtpTransferModeType.Passive, "passive"}
                };

        /// <summary>
        /// This permission table is declared here, but no member shown in this class reads it.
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
        /// transfer protocol to folder.
        /// </summary>
        public string protocol { get; set; }

        /// <summary>
        /// save file path on device.
        /// </summary>
        public string destination { get; set; }

        /// <summary>
        /// account on the folder path.
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// domain on folder path.
        /// </summary>
        public string domain { get; set; }

        /// <summary>
        /// password the folder path.
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// FTP server connection port.
        /// </summary>
        public int? ftp_port { get; set; }

        /// <summary>
        /// connection mode of FTP.
        /// </summary>
        public string ftp_transfer_mode { get; set; }

        /// <summary>
        /// Set the protocol.
        /// </summary>
        /// <param name="type">protocol</param>
        public void SetProtocol(ScanProtocolType type)
        {
            protocol = ProtocolTypeMap[type];
        }

        /// <summary>
        /// Set the FTP transfer mode.
        /// </summary>
        /// <param name="type">FTP transfer mode</param>
        public void SetFtpTransferMode(ScanFtpTransferModeType type)
        {
            ftp_transfer_mode = FtpTransferModeTypeMap[type];
        }
    }
}
