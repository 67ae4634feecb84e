/*
 * Produces the department usage report as CSV and HTML from two lists handed over by SetData:
 * per-department usage rows and individual job-log rows. In the CSV, a department's all-size
 * counters come from CreateReportDataDepartmentUsageBody. Its 96 per-paper-size counters are
 * computed column by column: CreateEachPaperSizeLogReportForPdfAndHtml scans all of the
 * department's job-log rows for each column, using GetCounterIndex. GetCounterIndex sorts a
 * job-log row into one of 11 counters by job kind, colour and sidedness. A column's count
 * therefore depends on that counter, the paper size name and the column's place in its block.
 * Cancelling during CSV output throws CancelOfCreatingReportException.
 */
using Mivolix.PCC;
using Spire.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Department usage: constructor, data, CSV, HTML and the per-paper-size counts. One row per
    /// department with the all-size counters (column 1 to 12) and 12 counters for each of the
    /// eight paper sizes (column 13 to 108).
    /// </summary>
    public partial class DepartmentUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>Rows written before the HTML size is checked.</summary>
        private const int FileSizeCheckStartCount = 100;

        /// <summary>Index of the fax receive count in the 109 totals.</summary>
        private const int ReportElementTotal = 12;

        /// <summary>
        /// Same blue as the column header row of the accessory inventory PDF grid.
        /// </summary>
        private readonly PdfRGBColor PdfDataGridHeaderBackgroundColor = new PdfRGBColor(70, 104, 174);

        private readonly PdfRGBColor PdfDataGridFooterBackgroundColor = new PdfRGBColor(16, 33, 139);

        public DepartmentUsageBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new JobLogReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        public JobLogReportDataItem DataInfo { get; set; }

        /// <summary>
        /// Per-department usage rows; CreateCsv writes one line for each.
        /// </summary>
        private List<JobLogReportDataDepartmentUsage> ReportData { get; set; }

        /// <summary>Job-log rows the per-paper-size counts are taken from.</summary>
        private List<JobLogReportDataHistory> HistoryData { get; set; }

        /// <summary>
        /// Stores both lists as given. CreateCsv iterates them directly, so this must run before
        /// it.
        /// </summary>
        public void SetData(List<JobLogReportDataDepartmentUsage> reportData, List<JobLogReportDataHistory> historyData)
        {
            this.ReportData = reportData;
            this.HistoryData = historyData;
        }

        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string htmlString = null;
            // These are the same four preface pairs as the CSV header, without the format version
            // line; the TargetGroup title shows GroupedByValue.
            var prefaceActionRepository = new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.TargetGroup, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue),
            };

            using (var writer = new HtmlReportWriter())
            {
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");
                writer.WriteHtmlDocument(
                   () => writer.WriteHtmlElement("style", new HtmlReportWriter.HtmlElementAttributes { { "type", "text/css" } }, () => writer.WriteInnerHtml(HtmlReportHelper.CssForJobLog)),
                   () => writer.WriteHtmlDivisionElement(null, "container", () =>
                   {
                       HtmlReportHelper.WriteReportHeader(writer, writer.Title, DataInfo.GetLogo());
                       HtmlReportHelper.WriteReportPreface(writer, prefaceActionRepository);
                       // The whole data table body is written by WriteLogData2 inside one table
                       // element.
                       writer.WriteHtmlTableElement(null, "data", () => WriteLogData2(writer, reportJobParameter));
                   }));
                htmlString = writer.ToString();
            }
            return htmlString;
        }

        /// <summary>
        /// "#" header lines, the column titles, then one line per department with 109 columns.
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            // Passed to PaperSizeDbNumToResource to turn paper size numbers 1 to 8 into their
            // names. The names are used for the column titles and for matching job-log rows.
            var option = DBAccessProcedure.GetAppSetting();
            var sb = new StringBuilder();
            var headers = new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.TargetGroup, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue),
                new KeyValuePair<string, Func<string>>("FormatVersion", () => "1.0")
            };
            foreach (var reportHeader in headers)
            {
                // Each header line is the prefix, the title, the header separator and the value;
                // the last pair adds a FormatVersion of 1.0.
                sb.Append(JobLogReportHelper.CSV_HEADER_PREFIX).Append(reportHeader.Key).Append(JobLogReportHelper.CSV_HEADER_SEPARATOR).Append(reportHeader.Value()).AppendLine();
            }

            // The title row is Department, 12 all-size counter titles, then 12 titles for each of
            // the 8 paper sizes, giving 1 + 12 + 96 = 109 columns.
            var titles = new List<string> { GlobalResources.GetString("Department") };
            titles.AddRange(UserUsageBuilder.GetCounterTitles(null));
            for (int paperSize = 1; paperSize <= 8; paperSize++)
            {
                titles.AddRange(UserUsageBuilder.GetCounterTitles(JoblogCollectConverter.PaperSizeDbNumToResource(paperSize, option)));
            }
            sb.AppendLine(string.Join(DataInfo.Separator, titles.Select(JobLogReportHelper.ModifyCSVItem)));

            foreach (var data in ReportData)
            {
                if (reportJobParameter.IsCancelRequested)
                {
                    // Cancelling throws, so no partial CSV is returned.
                    throw new CancelOfCreatingReportException();
                }
                var sizeValues = new List<string>();
                // Column c belongs to paper size (c - 13) / 12 + 1 and to counter (c - 13) % 12;
                // for example, column 27 gives size 2, counter 2.
                for (int columnIndex = 13; columnIndex <= 108; columnIndex++)
                {
                    var paperSize = JoblogCollectConverter.PaperSizeDbNumToResource((columnIndex - 13) / 12 + 1, option);
                    // Each of the 96 columns rescans all job-log rows, so the work grows with
                    // departments × 96 × job-log rows.
                    sizeValues.Add(JobLogReportHelper.ModifyCSVItem(CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, paperSize, columnIndex)));
                }
                // The line is the department, then the values CreateReportDataDepartmentUsageBody
                // builds from the usage row, then the 96 paper-size counts.
                sb.Append(JobLogReportHelper.ModifyCSVItem(data.Department)).Append(DataInfo.Separator)
                    .Append(CreateReportDataDepartmentUsageBody(data))
                    .Append(string.Join(DataInfo.Separator, sizeValues)).AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Count of one column of the paper-size blocks (13 to 108) for a department: the column's
        /// place in its block of 12 selects the total, a print or copy kind, fax send, scan or fax
        /// receive; only job-log rows of the given paper size are counted.
        /// </summary>
        private string CreateEachPaperSizeLogReportForPdfAndHtml(ReportCreateParameter reportJobParameter, string department, string paperSize, int columnIndex)
        {
            // Counter 0 is the column that sums every counter of the size; 1 to 11 match the
            // numbering of GetCounterIndex.
            var counterIndex = (columnIndex - 13) % 12;
            long sum = 0;
            foreach (var history in HistoryData)
            {
                if (reportJobParameter.IsCancelRequested)
                {
                    throw new CancelOfCreatingReportException();
                }
                if (history.Department != department)
                {
                    continue;
                }
                string rowPaperSize;
                int num;
                // Sorts the row into a counter and gives back its paper size name and surface
                // count.
                var rowIndex = GetCounterIndex(history, out rowPaperSize, out num);
                // Rows with counter 0 (no surfaces) are never counted, and paper sizes are
                // compared as display names. For example, counter 0 of a size adds the surfaces of
                // every print, copy, fax send, scan and fax receive row of that size.
                if (rowIndex > 0 && rowPaperSize == paperSize && (counterIndex == 0 || counterIndex == rowIndex))
                {
                    sum += num;
                }
            }
            return sum.ToString();
        }

        /// <summary>
        /// Counter (1 to 11, in the order of the report columns) of a job-log row; 0 for a row
        /// without surfaces.
        /// </summary>
        private static int GetCounterIndex(JobLogReportDataHistory history, out string paperSize, out int num)
        {
            var isColor = false;
            var isTwoSided = false;
            var index = 0;
            paperSize = string.Empty;
            num = 0;
            // Only the first non-empty surface field counts, in the order print, copy, scan, fax
            // receive, so each row falls under a single counter.
            if (!string.IsNullOrEmpty(history.PrintNumSurfaces))
            {
                paperSize = history.PrintPaperSize;
                // A count that does not parse leaves num at 0, so the row matches but adds
                // nothing.
                int.TryParse(history.PrintNumSurfaces, out num);
                // Colour and two-sidedness are recognised by comparing with the resource strings
                // for Color and TwoSided.
                isColor = history.PrintColor == GlobalResources.GetString("Color");
                isTwoSided = history.PrintTwoSided == GlobalResources.GetString("TwoSided");
                index = 1;
            }
            else if (!string.IsNullOrEmpty(history.CopyNumSurfaces))
            {
                paperSize = history.CopyPaperSize;
                int.TryParse(history.CopyNumSurfaces, out num);
                isColor = history.CopyColor == GlobalResources.GetString("Color");
                isTwoSided = history.CopyTwoSided == GlobalResources.GetString("TwoSided");
                // Copy counters are 5 to 8; for example, a mono two-sided copy gives 5 + 2 + 1 =
                // 8.
                index = 5;
            }
            else if (!string.IsNullOrEmpty(history.ScanNumSurfaces))
            {
                paperSize = history.ScanPaperSize;
                int.TryParse(history.ScanNumSurfaces, out num);
                // Fax send rows are read from the scan fields and give 9; other scan rows give 10.
                return history.JobType == GlobalResources.GetString("FaxSend") ? 9 : 10;
            }
            else if (!string.IsNullOrEmpty(history.FaxReceiveNumSurfaces))
            {
                paperSize = history.FaxReceivePaperSize;
                int.TryParse(history.FaxReceiveNumSurfaces, out num);
                return 11;
            }
            else
            {
                // A row with no surfaces keeps an empty paperSize and num 0.
                return 0;
            }
            // one-sided colour, two-sided colour, one-sided mono, two-sided mono
            return index + (isColor ? 0 : 2) + (isTwoSided ? 1 : 0);
        }
    }
}
