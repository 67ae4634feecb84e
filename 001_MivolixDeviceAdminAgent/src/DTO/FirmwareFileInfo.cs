/*
 * Describes one firmware file for serialization: its ID, firmware type, target model name, version
 * and full version, file path, a header file string and a file extension code, at wire orders 0 to
 * 7.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェアファイル情報データクラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class FirmwareFileInfo {
        /// <summary>ファームウェアファイルID</summary>
        [DataMember(Name = "firmwareFileId", Order = 0)]
        public string FirmwareFileId { get; set; }

        /// <summary>ファームウェア形式</summary>
        [DataMember(Name = "firmwareType", Order = 1)]
        public int FirmwareType { get; set; }

        /// <summary>装置機種名</summary>
        [DataMember(Name = "modelName", Order = 2)]
        public string ModelName { get; set; }

        /// <summary>ファームウェアバージョン</summary>
        [DataMember(Name = "firmwareVersion", Order = 3)]
        public string FirmwareVersion { get; set; }

        /// <summary>ファイルパス</summary>
        [DataMember(Name = "filePath", Order = 4)]
        public string FilePath { get; set; }

        [DataMember(Name = "firmwareFullVersion", Order = 5)]
        public string FirmwareFullVersion { get; set; }

        [DataMember(Name = "headerFileRCX", Order = 6)]
        public string HeaderFileRCX { get; set; }

        /// <summary>
        /// The property is FileExt but the wire name is fileExtension, so renaming the property
        /// keeps the payload compatible, while changing Name changes the key every peer must read.
        /// </summary>
        [DataMember(Name = "fileExtension", Order = 7)]
        public int FileExt { get; set; }
    }
}
