using Mivolix.PCC;
using Spire.Pdf;
using Spire.Pdf.Grid;
using Spire.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    #region DepartmentUsageBuilder
    public partial class DepartmentUsageBuilder : PdfReportBuilderBase
    {
        private string CreateReportDataDepartmentUsageBody(JobLogReportDataDepartmentUsage data)
        {
            string resData = string.Empty;
            System.Text.StringBuilder sbLine = new System.Text.StringBuilder();

            // The fields follow the same order as the HTML column headers for a single size group.
            // Each value is passed through ModifyCSVItem before it is joined, and every field,
            // including the last, is followed by a separator, so the caller can append further
            // fields to the row without adding one.
            sbLine.Append(JobLogReportHelper.ModifyCSVItem(data.TotalNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.PrintOneSidedColorNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.PrintTwoSidedColorNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.PrintOneSidedMonoNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.PrintTwoSidedMonoNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.CopyOneSidedColorNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.CopyTwoSidedColorNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.CopyOneSidedMonoNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.CopyTwoSidedMonoNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.FaxSendNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.ScanNum.ToString())).Append(DataInfo.Separator)
                   .Append(JobLogReportHelper.ModifyCSVItem(data.FaxReceiveNum.ToString())).Append(DataInfo.Separator);

            resData = sbLine.ToString();
            sbLine.Clear();

            return resData;
        }

        /// <summary>
        /// PDF
        /// </summary>
        /// <param name="reportJobParameter"></param>
        /// <returns></returns>
        public string CreatePdf(Core.ReportCreateParameter reportJobParameter)
        {
            string resJobLogStr = string.Empty;

            string tmpFolderFullPath = GetTmpReportFolderPath();

            try
            {
                SetFont();
                Guid uniqueId = System.Guid.NewGuid();
                string fileName = uniqueId.ToString("N").Substring(0, 20) + ".pdf";
                string tmpFullPathPdf = System.IO.Path.Combine(tmpFolderFullPath, fileName);
                List<string> tmpPdfFiles = new List<string>();

                // 109 is the length of the running totals array and is also passed to
                // CreatePdfPage, so the page layout and the totals kept across pages are sized
                // from the same count; changing one without the other desynchronises the grid
                // columns from the totals.
                int scopeTotalNumCount = 109; //Number of items in total number
                bool writeHeaderDone = false;
                int saveFileNum = 1;
                bool isWriteAllData = false;
                int writeScopeIndexReportData = 0;
                // Totals are allocated once, outside the page loop, and passed by ref into SetGrid
                // on every page, so each page adds to the sums from the pages before it; moving
                // this inside the loop would restart the totals on every page.
                long[] totalNumArray = new long[scopeTotalNumCount]; //Total Number

                #region create one pdf to one page
                // Each pass builds and saves a separate single-page PDF; the loop ends only when
                // SetGrid reports through isWriteAllData that every row has been written. Because
                // it is a do-while, at least one page is produced even when there is no report
                // data.
                do
                {
                    //Check for abort/cancel
                    if (reportJobParameter.IsCancelRequested)
                    {
                        // Cancelling returns an empty string rather than a partial report; the
                        // temporary files already saved are still removed by the finally block.
                        return string.Empty;
                    }

                    // temp pdf file name
                    string fileNameIndex = uniqueId.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", saveFileNum);
                    string tmpFullPathPdfIndex = System.IO.Path.Combine(tmpFolderFullPath, fileNameIndex);

                    // The logo is decoded again on every page because the image and its stream are
                    // disposed at the end of each pass; the data URI prefix is stripped first
                    // since Convert.FromBase64String accepts only the bare Base64 payload.
                    byte[] byteArray = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));
                    using (MemoryStream imageStream = new MemoryStream(byteArray, 0, byteArray.Length))
                    {
                        // The stream must stay open for the whole lifetime of the Image created
                        // from it, which is why the MemoryStream is disposed only after the image.
                        using (Image image = Image.FromStream(imageStream, true))
                        {
                            using (PdfDocument doc = new PdfDocument())
                            {
                                // create Page
                                Spire.Pdf.PdfPageBase page;
                                // The page is created with the same item count as the totals array
                                // so its size can fit that many columns.
                                CreatePdfPage(doc, out page, scopeTotalNumCount);

                                // set logo/report name
                                PointF position = SetLogoAndReportName(ref page, image, m_ProductName + " Report");
                                position.Y += 10;

                                // set report header
                                if (!writeHeaderDone)
                                {
                                    position = SetReportHeader(ref page, position);
                                    writeHeaderDone = true;
                                }
                                position.Y += 10;

                                // set Grid
                                SetGrid(ref page, position, ref writeScopeIndexReportData, out isWriteAllData,
                                    ref totalNumArray, reportJobParameter);

                                // set page number
                                SetPageNum(ref page, new PointF(doc.PageSettings.Width / 2, doc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), saveFileNum);

                                // set the version number after the content
                                doc.FileInfo.Version = Spire.Pdf.PdfVersion.Version1_7;
                                // The report type value becomes the title property written into
                                // the document, so it is assigned before saving.
                                m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;

                                // lock
                                lock (m_LockSavePdfFile)
                                {
                                    doc.SaveToFile(tmpFullPathPdfIndex, Spire.Pdf.FileFormat.PDF);
                                }

                                // A path is added to the list only after its file has been saved,
                                // so the merge step sees only pages that exist on disk.
                                tmpPdfFiles.Add(tmpFullPathPdfIndex);

                            } // end of 'PdfDocument'
                        } // end of 'image'
                    } // end of 'imageStream'

                    saveFileNum++;

                } while (!isWriteAllData);

                #endregion

                // The single-page files are merged into the file named without a page suffix; the
                // encoded file content is returned only when the merge succeeds, otherwise the
                // result stays an empty string.
                if (MergePdfFilesPerHundred(tmpPdfFiles, tmpFullPathPdf))
                {
                    resJobLogStr = GetFileBinaryStr(tmpFullPathPdf);
                }

            }
            finally
            {
                // delete temp folder
                Task.Factory.StartNew(() => { SafelyDeleteTempDirectory(tmpFolderFullPath); CleanupPdfResources(); });
            }

            return resJobLogStr;
        }

        public void InitializeData()
        {
            // ReportData may be null here, in which case there is nothing to clear.
            if (ReportData != null)
            {
                ReportData.Clear();
            }
        }

        /// <summary>
        /// HTML
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="reportJobParameter"></param>
        private void WriteHtmlBodyContents(HtmlReportWriter writer, Mivolix.DeviceAdmin.Agent.Core.ReportCreateParameter reportJobParameter)
        {
            writer.WriteHtmlTableElement(null, "data", () =>
            {
                WriteDataColumnHeader(writer);
            });
        }

        /// <summary>
        /// Write Data Column Header
        /// </summary>
        /// <param name="writer"></param>
        private void WriteDataColumnHeader(HtmlReportWriter writer)
        {
            // The application settings are read once per header write and passed to every paper
            // size lookup, so all size labels in the header use the same settings.
            OptionSettings option = DBAccessProcedure.GetAppSetting();
            writer.WriteHtmlTableRowElement(null, "joblogheader1", () =>
            {
                string pageSize = "";
                // Index 0 writes the department column and the all-sizes total followed by eleven
                // unsized columns; indexes 1 to 8 each write a total for one paper size followed
                // by the same eleven columns labelled with that size, giving 1 + 9 × 12 = 109
                // columns, which matches the totals count used for the PDF.
                for (int index = 0; index < 9; ++index)
                {
                    switch (index)
                    {
                        case 0:
                            writer.WriteHtmlTableDetailElement(null, null, () =>
                                {
                                    writer.WriteHtmlDivisionElement(null, "joblogitem", () =>
                                    {
                                        writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("Department"));
                                    });
                                });
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum_AllSize"));
                                });
                            });
                            break;
                        case 1:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(1, option) + ")");
                                });
                            });
                            // pageSize is set after the total column is written but before the
                            // eleven detail columns below, which add it as a suffix; for index 0
                            // it remains empty and those suffixes are skipped.
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(1, option);
                            break;
                        case 2:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(2, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(2, option);
                            break;
                        case 3:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(3, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(3, option);
                            break;
                        case 4:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(4, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(4, option);
                            break;
                        case 5:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(5, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(5, option);
                            break;
                        case 6:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(6, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(6, option);
                            break;
                        case 7:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(7, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(7, option);
                            break;
                        case 8:
                            writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                            {
                                writer.WriteHtmlDivisionElement(null, null, () =>
                                {
                                    writer.WriteInnerText(GlobalResources.GetString("TotalPageNum"));
                                    writer.WriteInnerHtml("<br />");
                                    writer.WriteInnerText("(" + JoblogCollectConverter.PaperSizeDbNumToResource(8, option) + ")");
                                });
                            });
                            pageSize = JoblogCollectConverter.PaperSizeDbNumToResource(8, option);
                            break;
                    }

                    // These eleven columns follow the same order as the values written to each CSV
                    // row after the total: print colour one/two-sided, print mono one/two-sided,
                    // copy colour one/two-sided, copy mono one/two-sided, fax send, scan, fax
                    // receive. Reordering either one misaligns the headers with the data.
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Print"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Color"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("OneSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Print"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Color"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("TwoSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Print"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Mono"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("OneSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Print"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Mono"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("TwoSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Copy"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Color"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("OneSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Copy"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Color"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("TwoSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Copy"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Mono"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("OneSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerText(GlobalResources.GetString("Copy"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("Mono"));
                            writer.WriteInnerHtml("<br />");
                            writer.WriteInnerText(GlobalResources.GetString("TwoSided"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString(" (" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("FaxSend"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString("(" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("Scan"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString("(" + pageSize + ")"));
                        });
                    });
                    writer.WriteHtmlTableDetailElement(null, "numsurfaceheader", () =>
                    {
                        writer.WriteHtmlDivisionElement(null, null, () =>
                        {
                            writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("FaxReceive"));
                            if (index != 0)
                                writer.WriteInnerText(GlobalResources.GetString("(" + pageSize + ")"));
                        });
                    });
                }
            });
        }

        /// <summary>
        /// set the report header
        /// </summary>
        /// <param name="page"></param>
        /// <param name="point"></param>
        private PointF SetReportHeader(ref PdfPageBase page, PointF point)
        {
            // The rows are drawn in this order as title/value pairs; the third row pairs the
            // target group title with the grouped-by value.
            List<string[]> headerInfo = new List<string[]>()
            {
                new string[] { DataInfo.HeaderItem.ReportTypeTitle, DataInfo.HeaderItem.ReportTypeValue },
                new string[] { DataInfo.HeaderItem.CreatedDateTitle,DataInfo.HeaderItem.CreatedDateValue },
                new string[] { DataInfo.HeaderItem.TargetGroup,DataInfo.HeaderItem.GroupedByValue },
                new string[] { DataInfo.HeaderItem.DateRangeTitle,DataInfo.HeaderItem.DateRangeValue }
            };

            PdfGrid headerGrid = new PdfGrid();
            return SetReportHeaderGrid(ref page, point, ref headerGrid, headerInfo);
        }

        private void SetGrid(ref PdfPageBase page, PointF point, ref int writeScopeIndexReportData, out bool isWriteAllData,
            ref Int64[] totalNumArray, Core.ReportCreateParameter reportJobParameter)
        {
            PdfGrid grid = new PdfGrid();
            // Cross-page drawing is allowed and the header is repeated, so if the grid is taller
            // than the remaining space on the page, the header row appears again on the next page.
            grid.AllowCrossPages = true;
            grid.RepeatHeader = true;
            grid.Style.CellPadding.Left = 5;
            grid.Style.CellPadding.Right = 5;
            // The header is built for as many columns as the totals array has items, so the grid
            // width follows the same count as the totals.
            SetGridHeader(ref grid, totalNumArray.Length);
            SetGridData(ref grid, ref page, point, ref writeScopeIndexReportData, out isWriteAllData, ref totalNumArray, reportJobParameter);
            // The grid is drawn from the left edge, starting at the vertical position reached
            // after the logo and header.
            grid.Draw(page, new PointF(0, point.Y));
        }
    }
    #endregion
}
