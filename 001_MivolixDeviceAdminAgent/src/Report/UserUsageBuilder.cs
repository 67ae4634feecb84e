/*
 * Builds the per-user usage report from the rows given to SetData, in three forms that share one
 * column layout: user ID, department and twelve counters. GetCounterTitles and GetCounters must
 * list the counters in the same order, because every output pairs the nth title with the nth
 * value, and GetTotals sums them by position for the closing total row of the HTML and PDF forms.
 * CreateHtml streams rows into an HtmlReportWriter and stops on cancel or size overflow, CreateCsv
 * writes header lines and rows, and CreatePdf draws one temporary file per page through SetGrid
 * and then merges them. SetData has to be called before any Create method, since each of them
 * walks ReportData.
 */
using Mivolix.PCC;
using Spire.Pdf;
using Spire.Pdf.Grid;
using Spire.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Usage per user: one row per user and department with the total and the print, copy, fax
    /// send, scan and fax receive counts, then a total row; as CSV, HTML and PDF.
    /// </summary>
    public class UserUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Only the report metadata is set up here; the rows arrive later through SetData.
        /// </summary>
        public UserUsageBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new JobLogReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        public JobLogReportDataItem DataInfo { get; set; }

        /// <summary>
        /// Holds the very list passed to SetData, not a copy, so InitializeData empties the
        /// caller's list too.
        /// </summary>
        private List<JobLogReportDataUserUsage> ReportData { get; set; }

        public void SetData(List<JobLogReportDataUserUsage> reportData, List<JobLogReportDataHistory> historyData)
        {
            // The per-user report has no per-paper-size columns, so the job-log rows are not kept.
            this.ReportData = reportData;
        }

        /// <summary>
        /// Titles of the 12 counters in report column order; with a paper size, it is added to
        /// each title in brackets.
        /// </summary>
        public static List<string> GetCounterTitles(string paperSize)
        {
            // The nested loops run kind, then color, then sides, so the eight middle titles read
            // Print Color OneSided, Print Color TwoSided, Print Mono OneSided, Print Mono
            // TwoSided, then the same for Copy, which matches the order in GetCounters.
            var titles = new List<string> { GlobalResources.GetString("TotalPageNum") };
            foreach (var kind in new[] { "Print", "Copy" })
            {
                foreach (var color in new[] { "Color", "Mono" })
                {
                    foreach (var sided in new[] { "OneSided", "TwoSided" })
                    {
                        titles.Add(GlobalResources.GetString(kind) + " " + GlobalResources.GetString(color) + " " + GlobalResources.GetString(sided));
                    }
                }
            }
            titles.Add(GlobalResources.GetString("FaxSend"));
            titles.Add(GlobalResources.GetString("Scan"));
            titles.Add(GlobalResources.GetString("FaxReceive"));
            // With paperSize "A4" a title T becomes "T (A4)"; null leaves the titles as they are,
            // while an empty string still appends " ()".
            if (paperSize != null)
            {
                titles = titles.Select(x => x + " (" + paperSize + ")").ToList();
            }
            return titles;
        }

        /// <summary>
        /// Twelve values in title order: total, the eight print and copy counters by color and
        /// sides, then fax send, scan and fax receive.
        /// </summary>
        private static long[] GetCounters(JobLogReportDataUserUsage data)
        {
            return new long[] { data.TotalNum, data.PrintOneSidedColorNum, data.PrintTwoSidedColorNum, data.PrintOneSidedMonoNum, data.PrintTwoSidedMonoNum,
                data.CopyOneSidedColorNum, data.CopyTwoSidedColorNum, data.CopyOneSidedMonoNum, data.CopyTwoSidedMonoNum, data.FaxSendNum, data.ScanNum, data.FaxReceiveNum };
        }

        private List<string> GetTitles()
        {
            // The two text columns come first, giving 14 columns in all; SetGrid left-aligns
            // exactly these first two.
            var titles = new List<string> { GlobalResources.GetString("UserId"), GlobalResources.GetString("Department") };
            titles.AddRange(GetCounterTitles(null));
            return titles;
        }

        private long[] GetTotals()
        {
            // Sized to the twelve counters; with no rows every total stays 0, and the total row
            // still shows zeros.
            var totals = new long[12];
            foreach (var data in ReportData)
            {
                var counters = GetCounters(data);
                for (int i = 0; i < totals.Length; i++)
                {
                    totals[i] += counters[i];
                }
            }
            return totals;
        }

        private List<KeyValuePair<string, Func<string>>> GetHeaders()
        {
            // The values are delegates, so each is read from HeaderItem only when a writer calls
            // it.
            return new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.TargetGroup, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue),
            };
        }

        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string htmlString = null;
            using (var writer = new HtmlReportWriter())
            {
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");
                writer.WriteHtmlDocument(
                   () => writer.WriteHtmlElement("style", new HtmlReportWriter.HtmlElementAttributes { { "type", "text/css" } }, () => writer.WriteInnerHtml(HtmlReportHelper.CssForJobLog)),
                   () => writer.WriteHtmlDivisionElement(null, "container", () =>
                   {
                       HtmlReportHelper.WriteReportHeader(writer, writer.Title, DataInfo.GetLogo());
                       HtmlReportHelper.WriteReportPreface(writer, GetHeaders());
                       writer.WriteHtmlTableElement(null, "data", () =>
                       {
                           writer.WriteHtmlTableRowElement(null, "joblogheader1", () =>
                           {
                               foreach (var title in GetTitles())
                               {
                                   writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () => writer.WriteInnerTextWrappedinDivision(title));
                               }
                           });
                           // Counts data rows so the size check, which takes writer.ToString() and
                           // counts its UTF-8 bytes, starts only at the 101st row and then runs
                           // after every row.
                           int count = 0;
                           foreach (var data in ReportData)
                           {
                               // The exception leaves the using block, so the writer is disposed
                               // and no HTML string is returned.
                               if (reportJobParameter.IsCancelRequested)
                               {
                                   throw new CancelOfCreatingReportException();
                               }
                               writer.WriteHtmlTableRowElement(null, null, () =>
                               {
                                   writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(data.UserId));
                                   writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(data.Department));
                                   foreach (var num in GetCounters(data))
                                   {
                                       writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(num.ToString()));
                                   }
                               });
                               count++;
                               // The limit is DepartmentUsageBuilder.MaxHtmlSize, so both reports
                               // share one cap; the total row is not yet written when this check
                               // runs.
                               if (count > 100 && Encoding.UTF8.GetByteCount(writer.ToString()) > DepartmentUsageBuilder.MaxHtmlSize)
                               {
                                   throw new HtmlFileSizeOverException();
                               }
                           }
                           // The total row follows all data rows; its department cell is written
                           // empty so the twelve sums line up under their titles.
                           writer.WriteHtmlTableRowElement(null, "total3", () =>
                           {
                               writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(GlobalResources.GetString("Total")));
                               writer.WriteHtmlTableDetailElement(null, null, null);
                               foreach (var num in GetTotals())
                               {
                                   writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(num.ToString()));
                               }
                           });
                       });
                   }));
                htmlString = writer.ToString();
            }
            return htmlString;
        }

        /// <summary>
        /// "#" header lines, the column titles, then one line per user and department.
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            var sb = new StringBuilder();
            var headers = GetHeaders();
            // GetHeaders builds a new list on each call, so this extra line goes only into the
            // CSV.
            headers.Add(new KeyValuePair<string, Func<string>>("FormatVersion", () => "1.0"));
            foreach (var reportHeader in headers)
            {
                // Each header becomes one line of prefix, title, separator and value, with the
                // value delegate called here.
                sb.Append(JobLogReportHelper.CSV_HEADER_PREFIX).Append(reportHeader.Key).Append(JobLogReportHelper.CSV_HEADER_SEPARATOR).Append(reportHeader.Value()).AppendLine();
            }
            // Every field, titles included, passes through ModifyCSVItem before being joined with
            // DataInfo.Separator.
            sb.AppendLine(string.Join(DataInfo.Separator, GetTitles().Select(JobLogReportHelper.ModifyCSVItem)));
            // Unlike the HTML and PDF forms, the CSV has no total row.
            foreach (var data in ReportData)
            {
                if (reportJobParameter.IsCancelRequested)
                {
                    throw new CancelOfCreatingReportException();
                }
                var values = new List<string> { data.UserId, data.Department };
                values.AddRange(GetCounters(data).Select(x => x.ToString()));
                sb.AppendLine(string.Join(DataInfo.Separator, values.Select(JobLogReportHelper.ModifyCSVItem)));
            }
            return sb.ToString();
        }

        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string result = string.Empty;
            string tmpFolderFullPath = GetTmpReportFolderPath();
            try
            {
                SetFont();
                Guid guid = Guid.NewGuid();
                // The merged file and the page files share the first 20 hex digits of one GUID,
                // all inside the temp folder that the finally block removes.
                string exportFilePath = Path.Combine(tmpFolderFullPath, guid.ToString("N").Substring(0, 20) + ".pdf");
                var pdfFilePaths = new List<string>();
                var titles = GetTitles();
                // All rows are turned into strings up front, with the total row added last;
                // SetGrid relies on that position to give the final row the sum font.
                var rows = ReportData.Select(x => new[] { x.UserId, x.Department }.Concat(GetCounters(x).Select(n => n.ToString())).ToArray()).ToList();
                rows.Add(new[] { GlobalResources.GetString("Total"), string.Empty }.Concat(GetTotals().Select(n => n.ToString())).ToArray());
                var rowIndex = 0;
                var pageNumber = 1;
                // A do-while draws at least one page; rows always holds the total row, so the
                // first page always has a row to draw.
                do
                {
                    // Cancel here returns an empty string instead of throwing, and the finally
                    // block still schedules removal of the temp folder.
                    if (reportJobParameter.IsCancelRequested)
                    {
                        return string.Empty;
                    }
                    // Page files are numbered _0001, _0002 and so on, and are collected in page
                    // order for the merge.
                    var partFilePath = Path.Combine(tmpFolderFullPath, guid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", pageNumber));
                    // The logo is a data URL; its prefix is cut off and the rest base64-decoded,
                    // once for every page.
                    var base64 = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));
                    using (var ms = new MemoryStream(base64, 0, base64.Length))
                    using (var logoImg = Image.FromStream(ms, true))
                    using (var doc = new PdfDocument())
                    {
                        PdfPageBase page;
                        CreatePdfPage(doc, out page, titles.Count);
                        var point = SetLogoAndReportName(ref page, logoImg, m_ProductName + " Report");
                        point.Y += 10;
                        // Only the first page carries the report header grid; later pages start
                        // their table right under the logo.
                        if (pageNumber == 1)
                        {
                            PdfGrid headerGrid = new PdfGrid();
                            point = SetReportHeaderGrid(ref page, point, ref headerGrid, GetHeaders().Select(x => new string[] { x.Key, x.Value() }).ToList());
                        }
                        point.Y += 10;
                        // SetGrid returns the index of the first row that did not fit, which
                        // becomes the start of the next page.
                        rowIndex = SetGrid(page, point, titles, rows, rowIndex);
                        SetPageNum(ref page, new PointF(doc.PageSettings.Width / 2, doc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), pageNumber);
                        doc.FileInfo.Version = PdfVersion.Version1_7;
                        m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                        // Saves happen under m_LockSavePdfFile, so only one thread holding that
                        // lock saves at a time.
                        lock (m_LockSavePdfFile)
                        {
                            doc.SaveToFile(partFilePath, FileFormat.PDF);
                        }
                        pdfFilePaths.Add(partFilePath);
                    }
                    pageNumber++;
                }
                while (rowIndex < rows.Count);
                // If the merge reports failure, result stays an empty string.
                if (MergePdfFilesPerHundred(pdfFilePaths, exportFilePath))
                {
                    result = GetFileBinaryStr(exportFilePath);
                }
            }
            finally
            {
                // Cleanup runs on a background task, so the method returns without waiting for the
                // temp folder to be deleted.
                Task.Factory.StartNew(() =>
                {
                    SafelyDeleteTempDirectory(tmpFolderFullPath);
                    CleanupPdfResources();
                });
            }
            return result;
        }

        /// <summary>
        /// Draws the title row and the rows from rowIndex on that fit the page; returns the index
        /// of the first row left for the next page.
        /// </summary>
        private int SetGrid(PdfPageBase page, PointF point, List<string> titles, List<string[]> rows, int rowIndex)
        {
            PdfGrid grid = new PdfGrid();
            grid.Style.CellPadding.Left = 5f;
            grid.Style.CellPadding.Right = 5f;
            grid.Columns.Add(titles.Count);
            // Row 0 is the title row; its height counts toward the page height checked below.
            grid.Rows.Add().Height = m_RowHeight;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid.Columns[i].Width = m_WidthDataGridColumn;
                // The first two columns, user and department, are left-aligned; the counter
                // columns are right-aligned.
                grid.Columns[i].Format = new PdfStringFormat(i < 2 ? PdfTextAlignment.Left : PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                grid.Rows[0].Cells[i].Style.Font = m_GridHeaderFont;
                grid.Rows[0].Cells[i].Style.TextBrush = new PdfSolidBrush(Color.White);
                grid.Rows[0].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[0].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);
                grid.Rows[0].Cells[i].Value = titles[i];
            }
            var height = grid.Rows[0].Height;
            for (; rowIndex < rows.Count; rowIndex++)
            {
                var row = grid.Rows.Add();
                row.Height = m_RowHeight;
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    // The last of all rows is the total row, so it alone gets the sum font, on
                    // whichever page it lands.
                    row.Cells[i].Style.Font = rowIndex == rows.Count - 1 ? m_GridDataSumFont : m_GridDataFont;
                    row.Cells[i].Value = rows[rowIndex][i];
                }
                height += row.Height;
                // A page keeps at least one data row.
                if (grid.Rows.Count > 2 && page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < height)
                {
                    // The row that overflowed is dropped and rowIndex is not advanced, so the next
                    // page starts with it. Example: with a row height of 20 and 100 points free,
                    // the title row plus four data rows reach exactly 100 and stay, and the fifth
                    // makes 120 and moves to the next page.
                    grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    break;
                }
            }
            grid.Draw(page, new PointF(0, point.Y));
            // When every row fits, rowIndex equals rows.Count here, which ends the page loop in
            // CreatePdf.
            return rowIndex;
        }

        public void InitializeData()
        {
            // Does nothing when SetData was never called; otherwise it empties the list in place.
            if (ReportData != null)
            {
                ReportData.Clear();
            }
        }
    }
}
