/*
 * Describes one stored report: its name, group, mail details, the CSV, HTML and PDF entries, a
 * file name and a creation time, serialized in declaration order.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportArchive
    {
        [DataMember(Name = "archiveId", Order = 0)]
        public string ArchiveId { get; set; } // 保管ID

        [DataMember(Name = "reportName", Order = 1)]
        public string ReportName { get; set; } // レポート名

        [DataMember(Name = "groupName", Order = 2)]
        public string GroupName { get; set; } // グループ名 

        /// <summary>
        /// Nested MailInformation record, left null unless set.
        /// </summary>
        [DataMember(Name = "mail", Order = 3)]
        public MailInformation Mail { get; set; } // メール送信有無

        /// <summary>
        /// A long rather than a bool, so any numeric value passes through unchanged; this class
        /// does not check it.
        /// </summary>
        [DataMember(Name = "hasArchive", Order = 4)]
        public long HasArchive { get; set; } // 保管ファイル有無

        [DataMember(Name = "csv", Order = 5)]
        public string Csv { get; set; } // CSVファイル

        [DataMember(Name = "html", Order = 6)]
        public string Html { get; set; } // Htmlファイル

        [DataMember(Name = "pdf", Order = 7)]
        public string Pdf { get; set; } // PDFファイル

        [DataMember(Name = "fileName", Order = 8)]
        public string FileName { get; set; } // ファイル名

        [DataMember(Name = "createDate", Order = 9)]
        public string CreateDate { get; set; } // 作成日時
    }
}
