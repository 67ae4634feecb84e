namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// Flags of the formats kept in a report archive (has_archive): 1 = HTML, 2 = CSV, 4 = PDF.
    /// </summary>
    public static class ArchiveTypeUtility
    {
        public const long HtmlFlag = 1;
        public const long CsvFlag = 2;
        public const long PdfFlag = 4;
        public const long AllFlag = HtmlFlag | CsvFlag | PdfFlag;

        public static bool IsHtmlFlagSet(long archiveType)
        {
            return (archiveType & HtmlFlag) == HtmlFlag;
        }

        public static bool IsCsvFlagSet(long archiveType)
        {
            return (archiveType & CsvFlag) == CsvFlag;
        }

        public static bool IsPdfFlagSet(long archiveType)
        {
            return (archiveType & PdfFlag) == PdfFlag;
        }
    }
}
