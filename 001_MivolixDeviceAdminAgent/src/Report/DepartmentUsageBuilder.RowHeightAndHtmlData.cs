/*
 * Builds the department usage report from the rows in ReportData, in two parts that work
 * independently. For the PDF grid, the height a data row will need is measured by adding a scratch
 * row, filling its first cell with the widest text of the record, reading back its height and
 * removing the row again. For HTML, one table row is written per department, with the department
 * name, 12 job counters and 96 paper-size counts. Running sums are kept along the way and then
 * written as a final total row. Writing stops with an exception when cancellation is requested or
 * when the HTML text grows past MaxHtmlSize.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Spire.Pdf.Grid;
using System;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Department usage
    /// </summary>
    public partial class DepartmentUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Get Row height
        /// </summary>
        /// <param name="grid">grid</param>
        /// <param name="data">data</param>
        /// <returns>Row height</returns>
        private float GatRowHeight(ref PdfGrid grid, JobLogReportDataDepartmentUsage data)
        {
            // Starts from the configured minimum height, so the result is never smaller than
            // m_RowHeight; with no columns this minimum is returned unchanged.
            float rhgt = this.m_RowHeight;
            // A cell can only be measured when the grid has at least one column, because the
            // scratch row below writes into Cells[0].
            if (0 < grid.Columns.Count)
            {
                // The scratch row is added to the real grid so that its columns, widths and styles
                // drive the measured height; the finally block below removes it again.
                PdfGridRow row = grid.Rows.Add();
                try
                {
                    string val = string.Empty;
                    // Every public property of the record is examined through reflection, so a new
                    // int or string property on the data class automatically takes part in the
                    // measurement.
                    var props = data.GetType().GetProperties();
                    foreach (var prop in props)
                    {
                        string text = string.Empty;
                        // Only int and string values are turned into text; any other type (or
                        // null) becomes an empty string and can never win the comparison.
                        var obj = prop.GetValue(data, null);
                        if (obj is int)
                        {
                            text = obj.ToString();
                        }
                        else if (obj is string)
                        {
                            text = obj.ToString();
                        }
                        // Length is compared in UTF-8 bytes, not characters, so multi-byte text
                        // such as Japanese counts as wider; for example "営業部" (9 bytes) beats
                        // "123456" (6 bytes).
                        int length = Encoding.UTF8.GetByteCount(text);
                        int length2 = Encoding.UTF8.GetByteCount(val);
                        // Strict greater-than means that on equal byte counts the value found
                        // first is kept.
                        if (length > length2)
                        {
                            val = text;
                        }
                    }
                    // The cell gets the same font as real data cells, otherwise the measured
                    // height would not match the rendered rows.
                    row.Cells[0].Style.Font = this.m_GridDataFont;
                    row.Cells[0].Value = val;
                    // The grid computes the height from the cell content and font, and only a
                    // taller row raises the result above the starting value.
                    if (row.Height > rhgt)
                    {
                        rhgt = row.Height;
                    }
                }
                finally
                {
                    // Removing the last row undoes the Add above even if measuring throws, leaving
                    // the grid with exactly the rows it had on entry.
                    grid.Rows.RemoveAt(grid.Rows.Count - 1);
                }
            }
            return rhgt;
        }

        /// <summary>
        /// 2 * 1024 * 1024 = 2,097,152 bytes of UTF-8 HTML text, checked against the writer's whole
        /// buffer while rows are written.
        /// </summary>
        public static readonly long MaxHtmlSize = 2 * 1024 * 1024;

        /// <summary>
        /// Writing logs in the table
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="reportJobParameter">Output criteria for job log</param>
        private void WriteLogData2(HtmlReportWriter writer, ReportCreateParameter reportJobParameter)
        {
            //Maximize size by id for numeric value column
            this.WriteDataColumnHeader(writer);

            //Creating data rows
            int elementNum = 109;
            // One slot per table column: slot 0 counts the rows, slots 1 to 11 sum the job
            // counters, the FaxReceiveNum sum goes to the slot named by ReportElementTotal, and
            // slots 13 to 108 hold the paper-size sums (8 series of 12 sizes).
            long[] totalNumList = Enumerable.Repeat(0L, elementNum).ToArray();
            int count = 0;
            bool isFirst = true;

            // The application settings are read once and passed to every paper-size resource
            // lookup inside the row loop.
            var option = DbAccess.DBAccessProcedure.GetAppSetting();

            foreach (JobLogReportDataDepartmentUsage data in this.ReportData)
            {
                // Cancellation is checked once per department row, before any of that row is
                // written, so a cancelled run leaves no half-written row.
                if (reportJobParameter.IsCancelRequested)
                {
                    throw new CancelOfCreatingReportException();
                }

                // Slot 0 counts the rows; the total row skips it, so this count is never printed.
                totalNumList[0]++;
                totalNumList[1] += data.TotalNum;
                totalNumList[2] += data.PrintOneSidedColorNum;
                totalNumList[3] += data.PrintTwoSidedColorNum;
                totalNumList[4] += data.PrintOneSidedMonoNum;
                totalNumList[5] += data.PrintTwoSidedMonoNum;
                totalNumList[6] += data.CopyOneSidedColorNum;
                totalNumList[7] += data.CopyTwoSidedColorNum;
                totalNumList[8] += data.CopyOneSidedMonoNum;
                totalNumList[9] += data.CopyTwoSidedMonoNum;
                totalNumList[10] += data.FaxSendNum;
                totalNumList[11] += data.ScanNum;
                // The received-fax sum is stored through the ReportElementTotal constant rather
                // than a literal index, and it must land in the slot just before the paper-size
                // slots for the total row to stay aligned with the data columns.
                totalNumList[ReportElementTotal] += data.FaxReceiveNum;

                // The row body walks i from 0 to 108 and writes cells only where a branch matches,
                // giving 1 + 12 + 96 = 109 cells in the same order as the header.
                writer.WriteHtmlTableRowElement(null, null, delegate
                {
                    // For i from 1 to 12 no branch matches, because those 12 counter cells were
                    // already written in one go when i was 0.
                    for (int i = 0; i < elementNum; i++)
                    {
                        //Department
                        if (i == 0)
                        {
                            // The department name is written as plain text with no "num" class,
                            // unlike the count cells that follow.
                            writer.WriteHtmlTableDetailElement(null, null, delegate
                            {
                                writer.WriteInnerText(data.Department);
                            });

                            //Total number
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.TotalNum.ToString());
                            });

                            //Print(color, 1sidedprint)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.PrintOneSidedColorNum.ToString());
                            });

                            //Print(color, 2-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.PrintTwoSidedColorNum.ToString());
                            });

                            //Print(monochrome, 1-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.PrintOneSidedMonoNum.ToString());
                            });

                            //Print(monochrome, 2-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.PrintTwoSidedMonoNum.ToString());
                            });

                            //Copy (color, 1-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.CopyOneSidedColorNum.ToString());
                            });

                            //Copy (color, 2-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.CopyTwoSidedColorNum.ToString());
                            });

                            //Copy (monochrome, 1-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.CopyOneSidedMonoNum.ToString());
                            });

                            //Copy (monochrome, 2-sided printing)
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.CopyTwoSidedMonoNum.ToString());
                            });

                            //Send fax
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.FaxSendNum.ToString());
                            });

                            //scan
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.ScanNum.ToString());
                            });

                            //Received fax
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(data.FaxReceiveNum.ToString());
                            });

                        }

                        //Japanese
                        if (i >= 13 && i <= 24)
                        {
                            // Each block of 12 indexes maps to one paper-size series, and i is
                            // passed on to pick the size within it. For example, i = 30 is the
                            // sixth entry of the A-series block (25 to 36).
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.JpnPaperSize, option), i).ToString());
                            });
                            // The total is built from a second call whose string result is parsed
                            // with Int64.Parse, so a result that is not an integer text throws a
                            // FormatException and ends the report.
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.JpnPaperSize, option), i));
                        }

                        //A-series
                        if (i >= 25 && i <= 36)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ASeriesPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ASeriesPaperSize, option), i));
                        }

                        //B-series
                        if (i >= 37 && i <= 48)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.BSeriesPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.BSeriesPaperSize, option), i));
                        }

                        //ANSI
                        if (i >= 49 && i <= 60)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.AnsiPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.AnsiPaperSize, option), i));
                        }

                        //ARCH
                        if (i >= 61 && i <= 72)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ArchPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ArchPaperSize, option), i));
                        }

                        //ISO B-series
                        if (i >= 73 && i <= 84)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.IsoBSeriesPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.IsoBSeriesPaperSize, option), i));
                        }

                        //China
                        if (i >= 85 && i <= 96)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ChinaPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.ChinaPaperSize, option), i));
                        }

                        //Russia
                        if (i >= 97 && i <= 108)
                        {
                            writer.WriteHtmlTableDetailElement(null, "num", delegate
                            {
                                writer.WriteInnerText(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.RussiaPaperSize, option), i).ToString());
                            });
                            totalNumList[i] += Int64.Parse(this.CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, data.Department, JoblogCollectConverter.PaperSizeDbNumToResource(PaperSizeSeries.RussiaPaperSize, option), i));
                        }

                    }

                });

                // Counted after the row is complete, so the size check below sees the HTML of
                // every department written so far.
                count++;

                //HTML file size constraint check
                if (count > FileSizeCheckStartCount)
                {
                    // Measuring the whole buffer costs time on every row, so it only starts once
                    // FileSizeCheckStartCount rows exist; after that each row measures the full
                    // buffer again.
                    if (Encoding.UTF8.GetByteCount(writer.ToString()) > MaxHtmlSize)
                    {
                        throw new HtmlFileSizeOverException();
                    }
                }
            }

            //Create a total row
            writer.WriteHtmlTableRowElement(null, "total3", delegate
            {
                writer.WriteHtmlTableDetailElement(null, null, delegate
                {
                    writer.WriteInnerText(GlobalResources.GetString("Total"));
                });

                // Iterates all 109 slots in order, and the isFirst flag drops slot 0 (the row
                // count) so that the 108 printed sums line up under the columns after the "Total"
                // label.
                foreach (long num in totalNumList)
                {

                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        writer.WriteHtmlTableDetailElement(null, "num", delegate
                        {
                            writer.WriteInnerText(num.ToString());
                        });
                    }
                }
            });
        }

    }
}
