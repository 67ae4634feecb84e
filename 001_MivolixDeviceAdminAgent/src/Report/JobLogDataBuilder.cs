/*
 * Turns a list of job-log history records into CSV text. The constructor builds DataInfo, which
 * supplies the header titles and values and the field separator, and SetData must provide the
 * records before CreateCsv runs. CreateCsv writes #title:value preface lines, one column-title row
 * and one row per record, checking the cancel flag before each record. Titles and record fields
 * are emitted in the same fixed order, 34 per line, so a column added on one side must be added on
 * the other at the same position. InitializeData empties the stored list.
 */
using System.Collections.Generic;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class JobLogDataBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Used only by ConcatenateTitleItem, so every prefixed column title has the same
        /// colon-and-space form.
        /// </summary>
        private const string TitleItemSeparator = ": ";

        /// <summary>
        /// データ処理
        /// </summary>
        /// <param name="reportParam">レポート作成に必要なパラメータ情報</param>
        /// <param name="formatContainer">レポートフォーマットコンテナー</param>
        /// <param name="bLastDayOfMonth">月末日かどうかを示すフラグ</param>
        public JobLogDataBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new JobLogReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        /// <summary>
        /// The public setter means replacing DataInfo changes the titles, values and separator used
        /// by the next CreateCsv call.
        /// </summary>
        public JobLogReportDataItem DataInfo { get; set; }

        private List<JobLogReportDataHistory> ReportData { get; set; }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes by the caller show up in
        /// the CSV.
        /// </summary>
        public void SetData(List<JobLogReportDataHistory> reportData)
        {
            this.ReportData = reportData;
        }

        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            var html = string.Empty;
            return html;
        }

        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            var contents = string.Empty;

            var sb = new StringBuilder();
            // The values are delegates, read only when the loop below invokes them. FormatVersion
            // is appended after the four report items with the fixed value 1.0, so it always ends
            // the preface block.
            var headers = new List<KeyValuePair<string, System.Func<string>>>
            {
                new KeyValuePair<string, System.Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, System.Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, System.Func<string>>(DataInfo.HeaderItem.TargetGroup, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, System.Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue)
            };
            headers.Add(new KeyValuePair<string, System.Func<string>>("FormatVersion", () => "1.0"));
            foreach (var reportHeader in headers)
            {
                // Preface lines take the form #title:value and, unlike the table cells, are
                // neither passed through ModifyCSVItem nor joined with Separator; a title T with
                // value V gives the line #T:V.
                sb.Append("#").Append(reportHeader.Key).Append(":").Append(reportHeader.Value()).AppendLine();
            }


            // Seven general titles, each followed by Separator; the row continues with the
            // per-type blocks and ends only after the last device title.
            sb.Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Date"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("JobId"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Operation"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("UserId"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("Department"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("ProcessingResult"))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("ProcessingResultDetail"))).Append(this.DataInfo.Separator);

            // The order 1 to 4 fixes the order of the Print, Scan, Copy and FaxReceive blocks,
            // matching the record fields written later. Print adds JobName without a prefix plus a
            // prefixed user name, Scan adds a prefixed destination type and destination, Copy and
            // FaxReceive add nothing, and every block then ends with four prefixed page columns:
            // 6, 6, 4 and 4 columns.
            var targetIndexes = new int[] { 1, 2, 3, 4 };
            foreach (var index in targetIndexes)
            {
                var prefix = string.Empty;
                switch (index)
                {
                    case 1:
                        prefix = GlobalResources.GetString("Print");
                        sb.Append(JobLogReportHelper.ModifyCSVItem(GlobalResources.GetString("JobName"))).Append(this.DataInfo.Separator)
                          .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("UserName")))).Append(this.DataInfo.Separator);
                        break;
                    case 2:
                        prefix = GlobalResources.GetString("Scan");
                        sb.Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("DestinationType")))).Append(this.DataInfo.Separator)
                          .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("Destination")))).Append(this.DataInfo.Separator);
                        break;
                    case 3:
                        prefix = GlobalResources.GetString("Copy");
                        break;
                    case 4:
                        prefix = GlobalResources.GetString("FaxReceive");
                        break;
                }

                // For index 3 these are the localized Copy text joined to PaperSize, TwoSided,
                // Color and Pages, each as prefix: name.
                sb.Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("PaperSize")))).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("TwoSided")))).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("Color")))).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(prefix, GlobalResources.GetString("Pages")))).Append(this.DataInfo.Separator);
            }


            // Seven device titles close the row, and only the last one is followed by a line break
            // instead of Separator, for 7 + 20 + 7 = 34 titles.
            sb.Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("DES")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("IP")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("SN")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Department")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Office")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Contact")))).Append(this.DataInfo.Separator)
                .Append(JobLogReportHelper.ModifyCSVItem(ConcatenateTitleItem(GlobalResources.GetString("Device"), GlobalResources.GetString("Contact2")))).AppendLine();


            // ReportData must have been set through SetData, because a null list makes this
            // foreach throw NullReferenceException. An empty list yields only the preface and the
            // title row.
            foreach (var data in ReportData)
            {
                // Checked once per record before it is written, so a request stops the export at
                // the next record. The exception leaves the method before anything is returned, so
                // the text built so far is discarded.
                if (reportJobParameter.IsCancelRequested)
                {
                    throw new CancelOfCreatingReportException();
                }

                // Fields follow the title order exactly: seven general values, Print with job
                // name, user name and four page fields, Scan with type, destination and four, Copy
                // and FaxReceive with four each, then seven device values. JobStartTime and JobId
                // are turned into text by their own ToString before ModifyCSVItem.
                sb.Append(JobLogReportHelper.ModifyCSVItem(data.JobStartTime.ToString())).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.JobId.ToString())).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.JobType)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.UserId)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.Department)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.State)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.AbortedReason)).Append(this.DataInfo.Separator)

                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintJobName)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintUserName)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintPaperSize)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintTwoSided)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintColor)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.PrintNumSurfaces)).Append(this.DataInfo.Separator)

                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanType)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanTo)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanPaperSize)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanTwoSided)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanColor)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.ScanNumSurfaces)).Append(this.DataInfo.Separator)

                    .Append(JobLogReportHelper.ModifyCSVItem(data.CopyPaperSize)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.CopyTwoSided)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.CopyColor)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.CopyNumSurfaces)).Append(this.DataInfo.Separator)

                    .Append(JobLogReportHelper.ModifyCSVItem(data.FaxReceivePaperSize)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.FaxReceiveTwoSided)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.FaxReceiveColor)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.FaxReceiveNumSurfaces)).Append(this.DataInfo.Separator)

                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceName)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceIp)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceSerialNumber)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceDepartment)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceLocation)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceRemark1)).Append(this.DataInfo.Separator)
                    .Append(JobLogReportHelper.ModifyCSVItem(data.DeviceRemark2)).AppendLine();
            }

            // The text is copied into contents before Clear, so clearing the builder does not
            // affect the returned string.
            contents = sb.ToString();
            sb.Clear();

            return contents;
        }

        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string pdfpage = string.Empty;
            return pdfpage;
        }

        /// <summary>
        /// Clears the stored list in place. Because SetData keeps the caller's reference, the
        /// caller's list is emptied as well; before SetData this does nothing.
        /// </summary>
        public void InitializeData()
        {
            if (ReportData != null)
            {
                ReportData.Clear();
            }
        }

        /// <summary>
        /// Example: "A" and "B" give "A: B"; a null item adds nothing, so null and "B" give ": B".
        /// </summary>
        private string ConcatenateTitleItem(string item1, string item2)
        {
            return item1 + TitleItemSeparator + item2;
        }

    }
}
