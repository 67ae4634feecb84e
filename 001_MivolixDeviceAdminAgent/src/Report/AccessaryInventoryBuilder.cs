/*
 * Builds the accessory inventory report as HTML, CSV or PDF from device data grouped by name.
 * SetData must run first. It fills DataInfo's group list and, for each group, a member list and a
 * flat list of collected values. CreateHtml, CreateCsv and CreatePdf read these back through
 * GetRows, which turns each member into one string per report item. All three writers take the
 * header block from GetPrefaceActions and check the job's cancel flag while writing rows. The PDF
 * path saves each page as its own temporary file, merges the files and returns the merged file
 * through GetFileBinaryStr; it clears the temporary folder on a background task.
 */
using Mivolix.Core;
using Mivolix.PCC;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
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

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Accessory inventory: one row per device of each group with the report's items (device
    /// fields and the collected accessory values), as CSV, HTML and PDF.
    /// </summary>
    public class AccessaryInventoryBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Holds the header values, the group names, the two per-group repositories and the
        /// selected items that every writer reads; the constructor creates it and SetData fills it.
        /// </summary>
        public ReportDataItem DataInfo { get; set; }

        public AccessaryInventoryBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new ReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        /// <summary>
        /// Adds the devices of one or more groups; the values of each device are kept in
        /// AccessryCollectItemsRepository in ItemsAddStatus order.
        /// </summary>
        public void SetData(List<ReportDataContainer> reportData, ReportCreateParameter reportJobParameter)
        {
            // Containers with the same group name merge into one group: the name is registered
            // once, and later devices are appended to the existing lists. On cancel the method
            // returns with the data added so far, so a group may hold fewer devices than were
            // passed in.
            foreach (ReportDataContainer reportDataItem in reportData)
            {
                var groupName = reportDataItem.GroupName;
                if (!DataInfo.GroupNames.Contains(groupName))
                {
                    // Builds the comma-joined group list shown in the header; for example, groups
                    // A and then B give "A, B".
                    DataInfo.HeaderItem.GroupedByValue += DataInfo.HeaderItem.GroupedByValue == "" ? groupName : ", " + groupName;
                    DataInfo.GroupNames.Add(groupName);
                    DataInfo.GroupMembersRepository.Add(groupName, new List<GroupMember>());
                    DataInfo.AccessryCollectItemsRepository.Add(groupName, new List<DataCollectInfo>());
                }
                foreach (var deviceItem in reportDataItem.DeviceCollectData)
                {
                    if (reportJobParameter.IsCancelRequested)
                    {
                        return;
                    }
                    // Each member's values are appended after the previous member's in the group's
                    // flat list; GetRows picks them out again by DeviceId.
                    DataInfo.GroupMembersRepository[groupName].Add(new GroupMember { DeviceId = deviceItem.Device.Id });
                    foreach (var item in DataInfo.ItemsAddStatus)
                    {
                        DataInfo.AccessryCollectItemsRepository[groupName].Add(DataInfo.GetDeviceData(item, deviceItem));
                    }
                }
            }
        }

        /// <summary>
        /// Column titles and each row's cells both follow ItemsAddStatus, so titles and values line
        /// up by position.
        /// </summary>
        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string htmlString = null;
            var prefaceActionRepository = GetPrefaceActions();

            using (var writer = new HtmlReportWriter())
            {
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");
                writer.WriteHtmlDocument(
                   () => writer.WriteHtmlElement("style", new HtmlReportWriter.HtmlElementAttributes { { "type", "text/css" } }, () => writer.WriteInnerHtml(HtmlReportHelper.CssForAccessary)),
                   () => writer.WriteHtmlDivisionElement(null, "container", () =>
                   {
                       HtmlReportHelper.WriteReportHeader(writer, writer.Title, DataInfo.GetLogo());
                       HtmlReportHelper.WriteReportPreface(writer, prefaceActionRepository);
                       foreach (var group in DataInfo.GroupNames)
                       {
                           HtmlReportHelper.WriteGroupName(writer, group);
                           writer.WriteHtmlTableElement(null, "data", () =>
                           {
                               writer.WriteHtmlTableRowElement(null, "colheader", () =>
                               {
                                   foreach (var item in DataInfo.ItemsAddStatus)
                                   {
                                       var title = DataInfo.MibCultureNames[item.CollectItem];
                                       writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerTextWrappedinDivision(title));
                                   }
                               });
                               foreach (var row in GetRows(group))
                               {
                                   // The return leaves only this table's lambda, so the group's
                                   // remaining rows are skipped; the HTML written up to this point
                                   // is still returned.
                                   if (reportJobParameter.IsCancelRequested)
                                   {
                                       return;
                                   }
                                   writer.WriteHtmlTableRowElement(null, null, () =>
                                   {
                                       foreach (var value in row)
                                       {
                                           writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(value));
                                       }
                                   });
                               }
                           });
                       }
                   }));
                htmlString = writer.ToString();
            }
            return htmlString;
        }

        /// <summary>
        /// Every line has ItemsAddStatus.Count + 1 fields. The first column holds the title, the
        /// preface keys and the group name, and data lines leave it empty. For example, with 3
        /// items and "," the filler is ",,," and a data line reads ",v1,v2,v3".
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            var columnCount = DataInfo.ItemsAddStatus.Count;
            // char.Parse needs Separator to be exactly one character; otherwise it throws
            // FormatException.
            var lineStr = new string(char.Parse(DataInfo.Separator), columnCount);
            var csvString = new StringBuilder();
            csvString.Append(GlobalResources.GetString("MivolixDeviceAdminReport")).Append(lineStr).AppendLine();
            csvString.AppendLine(lineStr);
            foreach (var item in GetPrefaceActions())
            {
                // The key, the value and columnCount - 1 separators pad each preface line to the
                // same field count as the other lines.
                csvString.Append(item.Key).Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(item.Value(), ",")).Append(new string(char.Parse(DataInfo.Separator), columnCount - 1)).AppendLine();
            }
            foreach (var groupName in DataInfo.GroupNames)
            {
                csvString.AppendLine(lineStr);
                csvString.Append(GlobalResources.GetString("GroupColon")).Append(" ").Append(groupName).Append(lineStr).AppendLine();
                csvString.AppendLine(lineStr);
                // The leading separator leaves the first column empty, so the item titles sit over
                // the value columns.
                csvString.Append(DataInfo.Separator).AppendLine(string.Join(DataInfo.Separator, DataInfo.ItemsAddStatus.Select(x => StringHelper.CheckModifyCSVItem(DataInfo.MibCultureNames[x.CollectItem], DataInfo.Separator))));
                foreach (var row in GetRows(groupName))
                {
                    if (reportJobParameter.IsCancelRequested)
                    {
                        // Cancelling returns an empty string, not a partial CSV.
                        return string.Empty;
                    }
                    csvString.Append(DataInfo.Separator).AppendLine(string.Join(DataInfo.Separator, row.Select(x => StringHelper.CheckModifyCSVItem(x, DataInfo.Separator))));
                }
            }
            return csvString.ToString();
        }

        /// <summary>
        /// Each page is built as a separate single-page PdfDocument and saved to its own numbered
        /// file in a temporary folder. The files are then merged into one. The result is an empty
        /// string when the job is cancelled or the merge reports failure.
        /// </summary>
        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string result = string.Empty;
            string tmpFolderFullPath = GetTmpReportFolderPath();
            try
            {
                SetFont();
                Guid guid = Guid.NewGuid();
                // Part files and the merged file share a prefix taken from the first 20 of the
                // GUID's 32 "N"-format hex digits; part files add _0001, _0002 and so on by page
                // number.
                string exportFilePath = Path.Combine(tmpFolderFullPath, guid.ToString("N").Substring(0, 20) + ".pdf");
                var pdfFilePaths = new List<string>();
                var isWriteReportHeader = false;
                // Page numbers run on across groups, and each group starts on a new page.
                var pageNumber = 1;
                // With no groups one page with the logo and the header is written.
                var groupNames = DataInfo.GroupNames.Count == 0 ? new List<string> { null } : DataInfo.GroupNames;
                foreach (var groupName in groupNames)
                {
                    var rows = groupName == null ? new List<string[]>() : GetRows(groupName);
                    var rowIndex = 0;
                    // The do-while gives each group at least one page, even one with no rows. The
                    // loop ends because SetGrid moves rowIndex past at least one row whenever rows
                    // remain.
                    do
                    {
                        if (reportJobParameter.IsCancelRequested)
                        {
                            return string.Empty;
                        }
                        var partFilePath = Path.Combine(tmpFolderFullPath, guid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", pageNumber));
                        // The PNG data-URI prefix is removed from GetLogo's value before base64
                        // decoding.
                        var base64 = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));
                        using (var ms = new MemoryStream(base64, 0, base64.Length))
                        using (var logoImg = Image.FromStream(ms, true))
                        using (var doc = new PdfDocument())
                        {
                            PdfPageBase page;
                            CreatePdfPage(doc, out page, DataInfo.ItemsAddStatus.Count);
                            var point = SetLogoAndReportName(ref page, logoImg, m_ProductName + " Report");
                            point.Y += 10;
                            // Only the first page carries the preface header block.
                            if (!isWriteReportHeader)
                            {
                                point = SetReportHeader(ref page, point);
                                isWriteReportHeader = true;
                            }
                            if (groupName != null)
                            {
                                point.Y += 10;
                                point = SetGroupName(ref page, point, groupName);
                                point.Y += 10;
                                // SetGrid continues the group from rowIndex and returns the index
                                // of the first row that did not fit; while that index is below
                                // rows.Count, the loop adds another page.
                                rowIndex = SetGrid(page, point, rows, rowIndex);
                            }
                            // The page number is placed at the horizontal middle, m_PageNumHeight
                            // above the bottom margin.
                            SetPageNum(ref page, new PointF(doc.PageSettings.Width / 2, doc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), pageNumber);
                            doc.FileInfo.Version = PdfVersion.Version1_7;
                            m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                            // Saving happens under m_LockSavePdfFile, so saves that take this lock
                            // run one at a time.
                            lock (m_LockSavePdfFile)
                            {
                                doc.SaveToFile(partFilePath, FileFormat.PDF);
                            }
                            pdfFilePaths.Add(partFilePath);
                        }
                        pageNumber++;
                    }
                    while (rowIndex < rows.Count);
                }
                // When the merge reports failure, result stays empty.
                if (MergePdfFilesPerHundred(pdfFilePaths, exportFilePath))
                {
                    result = GetFileBinaryStr(exportFilePath);
                }
            }
            finally
            {
                // This runs on every exit, including cancel and exceptions. It runs on a
                // background task, so the method returns without waiting for the temporary folder
                // to be removed.
                Task.Factory.StartNew(() =>
                {
                    SafelyDeleteTempDirectory(tmpFolderFullPath);
                    CleanupPdfResources();
                });
            }
            return result;
        }

        /// <summary>
        /// Title and value pairs of the preface, shared by the HTML, CSV and PDF headers. Values
        /// are delegates that are read only when the header is written, so GroupedByValue includes
        /// every group that SetData added.
        /// </summary>
        private List<KeyValuePair<string, Func<string>>> GetPrefaceActions()
        {
            return new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.GroupedByTitle, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.SortedByTitle, () => DataInfo.HeaderItem.SortedByValue),
            };
        }

        /// <summary>
        /// The values of each device of the group, in ItemsAddStatus order.
        /// </summary>
        private List<string[]> GetRows(string groupName)
        {
            var rows = new List<string[]>();
            var data = DataInfo.AccessryCollectItemsRepository[groupName];
            // Rows follow the order in which SetData added the members. A device added twice to a
            // group gives two rows, and both show the first values stored for that DeviceId.
            foreach (var member in DataInfo.GroupMembersRepository[groupName])
            {
                var deviceData = data.Where(x => x.DeviceId == member.DeviceId).ToList();
                rows.Add(DataInfo.ItemsAddStatus.Select(item =>
                {
                    // An item with no stored value for the device becomes an empty cell, so every
                    // row has ItemsAddStatus.Count cells.
                    var value = deviceData.FirstOrDefault(x => x.ItemName == item.CollectItem);
                    return value == null ? string.Empty : value.ItemValue;
                }).ToArray());
            }
            return rows;
        }

        private PointF SetReportHeader(ref PdfPageBase page, PointF point)
        {
            // Builds two-column rows of preface title and value; SetReportHeaderGrid draws them
            // and returns the point CreatePdf continues from.
            var headerInfo = GetPrefaceActions().Select(x => new string[] { x.Key, x.Value() }).ToList();
            PdfGrid headerGrid = new PdfGrid();
            return SetReportHeaderGrid(ref page, point, ref headerGrid, headerInfo);
        }

        /// <summary>
        /// Draws the header row and the rows from rowIndex on that fit the page; returns the index
        /// of the first row left for the next page.
        /// </summary>
        private int SetGrid(PdfPageBase page, PointF point, List<string[]> rows, int rowIndex)
        {
            // Row 0 is the column header: white text on blue, centred, holding the report's item
            // titles.
            PdfGrid grid = new PdfGrid();
            grid.Style.CellPadding.Left = 5f;
            grid.Style.CellPadding.Right = 5f;
            grid.Columns.Add(DataInfo.ItemsAddStatus.Count);
            grid.Rows.Add().Height = m_RowHeight;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid.Columns[i].Width = m_WidthDataGridColumn;
                grid.Columns[i].Format = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                grid.Rows[0].Cells[i].Style.Font = m_GridHeaderFont;
                grid.Rows[0].Cells[i].Style.TextBrush = new PdfSolidBrush(Color.White);
                grid.Rows[0].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[0].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);
                grid.Rows[0].Cells[i].Value = DataInfo.MibCultureNames[DataInfo.ItemsAddStatus[i].CollectItem];
            }
            // height tracks the grid height so far, header included, and is compared with the
            // space left on the page.
            var height = grid.Rows[0].Height;
            for (; rowIndex < rows.Count; rowIndex++)
            {
                var row = grid.Rows.Add();
                row.Height = m_RowHeight;
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    row.Cells[i].Style.Font = m_GridDataFont;
                    row.Cells[i].Value = rows[rowIndex][i];
                }
                height += row.Height;
                // A page keeps at least one data row.
                if (grid.Rows.Count > 2 && page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < height)
                {
                    // The row is added before the size check. If it overflows and is not the only
                    // data row, it is removed, and rowIndex stays on it for the next page. For
                    // example, with 100 points free and header and rows 20 high each, heights run
                    // 40, 60, 80, 100, 120, so the fifth row is removed and four are drawn.
                    grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    break;
                }
            }
            grid.Draw(page, new PointF(0, point.Y));
            // Equals rows.Count when every remaining row fit.
            return rowIndex;
        }
    }
}
