/*
 * Turns a list of scanner job-log records into CSV text. The constructor builds the object that
 * supplies the header values and the separator, and SetData hands over the records. CreateCsv then
 * writes commented header lines, a localized column title row and one row per record, all joined
 * by the configured separator. SetData must be called before CreateCsv, since the row loop reads
 * the stored list. InitializeData empties that list afterwards.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC;
using System.Collections.Generic;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class ScannerJobLogDataBuilder : PdfReportBuilderBase
    {
        #region Private Fields

        /// <summary>
        /// Titleのアイテム区切り
        /// </summary>
        private const string TitleItemSeparator = ": ";

        #endregion

        /// <summary>
        /// DataInfo is built from the same parameters a report header needs and gives CreateCsv its
        /// header values and separator.
        /// </summary>
        public ScannerJobLogDataBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new JobLogReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }
        public JobLogReportDataItem DataInfo { get; set; }
        private List<JobLogReportDataHistory> ReportData { get; set; }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes to that list,
        /// including the Clear in InitializeData, are shared.
        /// </summary>
        public void SetData(List<JobLogReportDataHistory> reportData)
        {
            ReportData = reportData;
        }

        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes lines of the form #Title:Value for the report type, created date, target group,
        /// date range and format version. It then writes the column titles and one line per record.
        /// The whole text is built in memory and returned only at the end, so a cancellation thrown
        /// partway returns no partial result.
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            string csv = string.Empty;

            StringBuilder sb = new StringBuilder();

            #region ReportHeaderCSV指定部
            // Each header entry pairs a localized title with a function that reads its value when
            // the loop runs. The target group line uses GroupedByValue, which ReportHeaderItem's
            // constructor sets to an empty string.
            List <KeyValuePair<string, System.Func<string>>> HeaderFunctions = new List<KeyValuePair<string, System.Func<string>>>(){
                new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.ReportTypeTitle    ,()  => this.DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.CreatedDateTitle   ,()  => this.DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.TargetGroup        ,()  => this.DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.DateRangeTitle     ,()  => this.DataInfo.HeaderItem.DateRangeValue)
            };
            // The format version line is added after the header item's own fields, so it is always
            // the last header line, e.g. #FormatVersion:1.0.
            HeaderFunctions.Add(new KeyValuePair<string, System.Func<string>>(ReportHeaderItem.JobLogCsvFileFormatVersionTitle        ,() => ReportHeaderItem.JobLogCsvFileFormatVersionValue));

            foreach (KeyValuePair<string, System.Func<string>> function in HeaderFunctions)
            {
                // Header lines are written as they are, without ModifyCSVItem: a #, the title, a
                // bare colon rather than TitleItemSeparator, then the value.
                sb.Append("#")
                  .Append(function.Key)
                  .Append(":")
                  .Append(function.Value())
                  .AppendLine();
            }
            #endregion

            #region ReportHeaderこまごまとしたCSV
            // The title row has 20 columns in three blocks: seven job fields, six scan fields
            // prefixed with the localized Scan label, and seven device fields prefixed with the
            // Device label. The row loop must append values in this same order and count, or the
            // columns will shift.
            sb.Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Date"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("JobId"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Operation"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("UserId"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Department"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("ProcessingResult"))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("ProcessingResultDetail"))).Append(this.DataInfo.Separator);
            var wrkScan = GlobalResources.GetString("Scan");
            // Titles are joined before escaping, so Scan and Pages become one cell reading Scan:
            // Pages.
            sb.Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("DestinationType")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("Destination")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("PaperSize")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("TwoSided")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("Color")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(wrkScan, GlobalResources.GetString("Pages")))).Append(this.DataInfo.Separator);
            // The last device title ends the line instead of adding a separator, so the row has no
            // trailing separator.
            sb.Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("DES")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("IP")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("SN")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Department")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Office")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Contact")))).Append(this.DataInfo.Separator)
              .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Contact2")))).AppendLine();
           
            #endregion
            // ReportData must have been set by SetData, or this loop fails on a null list. Each
            // record fills the 20 columns in title-row order, each value passed through
            // ModifyCSVItem like the titles, and the last device value ends the line.
            foreach (JobLogReportDataHistory wordData in this.ReportData)
            {
                // Cancellation is checked before each record, so a long export stops at the next
                // row.
                if (reportJobParameter.IsCancelRequested)
                {
                    throw new CancelOfCreatingReportException();
                }

                // Date
                sb.Append(JobLogReportHelper.ModifyCSVItem(wordData.JobStartTime.ToString()))
                  .Append(this.DataInfo.Separator)
                  // JobId
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.JobId.ToString()))
                  .Append(this.DataInfo.Separator)
                  // Operation
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.JobType))
                  .Append(this.DataInfo.Separator)
                  // Login User
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.UserId))
                  .Append(this.DataInfo.Separator)
                  // Department/Group
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.Department))
                  .Append(this.DataInfo.Separator)
                  // State
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.State))
                  .Append(this.DataInfo.Separator)
                  // AbortedReason
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.AbortedReason))
                  .Append(this.DataInfo.Separator)

                  // Scan:Scan Type
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanType))
                  .Append(this.DataInfo.Separator)
                  // Scan:Destination
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanTo))
                  .Append(this.DataInfo.Separator)
                  // Scan:Paper Size
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanPaperSize))
                  .Append(this.DataInfo.Separator)
                  // Scan:Two-sided
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanTwoSided))
                  .Append(this.DataInfo.Separator)
                  // Scan:Color
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanColor))
                  .Append(this.DataInfo.Separator)
                  // Scan:Pages
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.ScanNumSurfaces))
                  .Append(this.DataInfo.Separator)

                  // Device
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceName))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceIp))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceSerialNumber))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceDepartment))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceLocation))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceRemark1))
                  .Append(this.DataInfo.Separator)
                  .Append(JobLogReportHelper.ModifyCSVItem(wordData.DeviceRemark2))
                  .AppendLine();
            }

            // The text is copied out before Clear, so clearing the builder does not affect the
            // returned string.
            csv = sb.ToString();
            sb.Clear();

            return csv;
        }

        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            return string.Empty;
        }

        /// <summary>
        /// Clears the stored list in place; because it is the caller's own list, it is emptied for
        /// the caller as well. Does nothing if SetData was never called.
        /// </summary>
        public void InitializeData()
        {
            if (ReportData != null)
            {
                ReportData.Clear();
            }
        }

        /// <summary>
        /// 2つの項目をTitleのアイテム区切りで連結します。
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <returns>連結した文字列。</returns>
        private string ConcatenateTitleItem(string item1, string item2)
        {
            return item1 + TitleItemSeparator + item2;
        }
    }
}
