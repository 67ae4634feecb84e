namespace Mivolix.EDAdmin.ComLib.Dto.Report
{
    /// <summary>
    /// レポート更新期間の種類
    /// </summary>
    public enum ReportPeriodKind
    {
        /// <summary>
        /// 日次（日単位）
        /// </summary>
        Daily = 1,

        /// <summary>
        /// 週次（7日単位）
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// 月次（月単位）
        /// </summary>
        Monthly = 3,

        /// <summary>
        ///四半期（四半期単位）
        /// </summary>
        Quarterly = 4,

        /// <summary>
        ///年次（年単位）
        /// </summary>
        Yearly = 5,

        /// <summary>
        /// 隔調（2週単位）
        /// </summary>
        Per2Weeks = 6,

        // The client's names for the same periods.
        ReportPeriodDaily = Daily,
        ReportPeriodWeekly = Weekly,
        ReportPeriodByWeekly = Per2Weeks,
        ReportPeriodMonthly = Monthly,
        ReportPeriodQuarter = Quarterly,
        ReportPeriodYearly = Yearly,
        // The client's period checks: a month is the agent's Monthly, a year its Yearly.
        Last1Month = Monthly, LastYear = Yearly,
        // Client periods the agent has no value for; it reads only the date range of a report
        // whose period it does not know (no period grouping, no period total).
        // SpecifiedRange: the client's authentication reports (the whole range, no period).
        SpecifiedRange = -1, Last2Months = -2
    }
}
