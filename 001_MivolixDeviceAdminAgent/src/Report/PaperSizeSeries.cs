namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Paper-size codes (Utils.Converter.DbNum.PaperSize) of the eight 12-column blocks of the
    /// department usage report, in column order.
    /// </summary>
    public static class PaperSizeSeries
    {
        public const int JpnPaperSize = 1;
        public const int ASeriesPaperSize = 2;
        public const int BSeriesPaperSize = 3;
        public const int AnsiPaperSize = 4;
        public const int ArchPaperSize = 5;
        public const int IsoBSeriesPaperSize = 6;
        public const int ChinaPaperSize = 7;
        public const int RussiaPaperSize = 8;
    }
}
