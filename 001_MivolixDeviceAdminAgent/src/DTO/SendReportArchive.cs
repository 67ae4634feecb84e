using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// 送信情報
    /// </summary>
    [DataContract]
    public class SendReportArchive
    {
        /// <summary>
        /// 送信先メールアドレス
        /// </summary>
        [DataMember(Name = "mail", Order = 0)]
        public string Mail;

        /// <summary>
        /// 件名
        /// </summary>
        [DataMember(Name = "subject", Order = 1)]
        public string Subject;

        /// <summary>
        /// 送信タイプ　0：ZIP
        /// </summary>
        [DataMember(Name = "type", Order = 2)]
        public int Type;

        /// <summary>
        /// レポート保管IDリスト
        /// </summary>
        [DataMember(Name = "reportArchiveIdList", Order = 3)]
        public List<ArchiveIdParts> ReportArchiveList;
    }
}
