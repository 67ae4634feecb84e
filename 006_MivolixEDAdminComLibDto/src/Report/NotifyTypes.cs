namespace Mivolix.EDAdmin.ComLib.Dto.Report
{
    /// <summary>
    /// レポートの通知方法
    /// </summary>
    public enum NotifyTypes
    {
        /// <summary>
        /// アーカイブのみに保存
        /// </summary>
        ArchiveOnly = 0,

        /// <summary>
        /// レポートをメール配信とアーカイブに保存する
        /// </summary>
        EmailAndArchive = 1,

        // The client's names for the same values.
        SendNotify = ArchiveOnly, SendEMail = EmailAndArchive
    }
}
