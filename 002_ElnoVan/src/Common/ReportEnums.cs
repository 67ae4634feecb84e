// Enums and constants of the Reports view and the report wizard that no file of the first commit declares;
// members are the ones its files use, values the ints the option settings and the agent take.
namespace ElnoVan.ViewModel
{
    // The list the Reports view shows (its tree's nodes).
    public enum ReportViewMode
    {
        DataAccumulation,
        ScheduledReport,
        ArchivedReport,
    }

    // The Reports view's commands (for their enable checks).
    public enum ReportCommand
    {
        DataAccumulation,
        GenerateReport,
        CraeteSchedule,
        EditSchedule,
        DuplicateSchedule,
        DeleteSchedule,
        SendEmailArchivedReport,
        SaveArchivedReport,
        DeleteArchivedReport,
    }

    // SMTPSetting.MailAccountSetting (SMTPServerSetting.MailAccountType).
    public enum MailAccount
    {
        SMTP = 0,
        SERVICE = 1,
    }

    // SMTPSetting.SecureSMTP.
    public enum ConnectSMTP
    {
        USE_SECURE_CONNECTION = 1,
    }

    // The format an archived report is mailed in (the agent's "1" HTML, "2" CSV, "3" PDF).
    public enum SendArchiveType
    {
        HTML = 1,
        CSV = 2,
        PDF = 3,
    }

    // How a device is connected (DataAccumulationDeviceData.ConnectionMethod): DeviceConnectionMethod's values.
    public enum ConnectionMethod
    {
        IP = DeviceConnectionMethod.NETWORK,
        USB = DeviceConnectionMethod.USB,
    }

    // DeviceDataCollection.UseHmac.
    public enum UseHMAC
    {
        USE_HMAC = 1,
    }
}

namespace ElnoVan.View
{
    // ReportFormatData.FileFormat values (ScheduledReportData.ReportFileFormat).
    public static class FileFormat
    {
        public const int Html = 1;
        public const int Csv = 2;
        public const int Pdf = 3;
    }

    // ReportFormatData.ReportType values of the two usage reports that are made as CSV only.
    public static class ReportType
    {
        public const int userperformance_usage = (int)Data.ReportTypes.ReportTypeCode.UsagePerUser;
        public const int eventaction_usage = (int)Data.ReportTypes.ReportTypeCode.UsagePerDepartment;
    }
}

namespace ElnoVan.View
{
    public partial class GenerateReport
    {
        // Report types whose data columns SpecifyReportFormat shows in groups: those that list the
        // device-usage columns (ReportTypes 0 and 1). TAG_DATA is a type this client does not have.
        public enum ReportType
        {
            DEVICE_DATA = (int)Data.ReportTypes.ReportTypeCode.DeviceUsage,
            ALL_DATA = (int)Data.ReportTypes.ReportTypeCode.HourlyPeakUsage,
            TAG_DATA = -1,
        }
    }
}
