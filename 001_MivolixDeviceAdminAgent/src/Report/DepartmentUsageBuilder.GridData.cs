/*
 * Fills one page's worth of a Spire.PDF grid with per-department usage rows taken from ReportData,
 * and stops as soon as the next row would overflow the printable height below point. The caller
 * pages through the data by calling SetGridData again with the same writeScopeIndexReportData and
 * totalNumArray. The index tells the next call where to resume, and the array carries the running
 * column sums from page to page. When every entry has been placed, the last row of the grid
 * becomes a coloured totals row and isWriteAllData comes back true. Cell text comes either from
 * the entry's own count properties or, for columns 13 to 108, from
 * CreateEachPaperSizeLogReportForPdfAndHtml.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using PCC_GlobalResources = Mivolix.PCC.GlobalResources;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.Grid;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using JoblogCollectConverter = Mivolix.DeviceAdmin.Agent.Utils.Converter.JoblogCollectConverter;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public partial class DepartmentUsageBuilder : PdfReportBuilderBase
    {
        #region Privateメソッド

        /// <summary>
        /// Adds data rows to grid, starting at ReportData[writeScopeIndexReportData], until
        /// ReportData runs out or a row no longer fits below point on page. On overflow the
        /// rejected row is taken out again, writeScopeIndexReportData is left pointing at it and
        /// isWriteAllData stays false, so the caller can open a new page and call again. Otherwise
        /// a totals row is filled and isWriteAllData is set to true. grid and page are passed by
        /// ref but are never reassigned here; only the grid's rows and cells change. totalNumArray
        /// is indexed by column number for every column from 1 to 108 that the grid has, so it
        /// needs a slot for each of them.
        /// </summary>
        private void SetGridData(ref PdfGrid grid, ref PdfPageBase page, PointF point, ref int writeScopeIndexReportData, out bool isWriteAllData, ref long[] totalNumArray, ReportCreateParameter reportJobParameter)
        {
            // This flag becomes true only on the overflow path, and then it means entries remain
            // unwritten. After the loop it decides whether the totals row is built, so a page that
            // ended early never gets a totals row, and only the page holding the final entry does.
            var isWriteReportData = false;
            // An out parameter has to be assigned before any normal return, so it starts as false
            // and is switched to true only after the totals row has been written. If the cancel
            // exception is thrown, the method exits without a normal return and the caller never
            // reads this value.
            isWriteAllData = false;
            // The application settings are read once per call rather than once per cell. The same
            // object is handed to JoblogCollectConverter.PaperSizeDbNumToResource for each of the
            // 96 paper-size cells in every row. The read still happens when ReportData is empty or
            // the grid has no paper-size columns.
            var optionSettings = DBAccessProcedure.GetAppSetting();

            // The loop always starts at 0, but its first iteration jumps straight to the resume
            // index, so entries before it are never revisited on later pages. When ReportData is
            // empty the body never runs, and control goes directly to the totals block with
            // isWriteReportData still false.
            for (var index = 0; index < ReportData.Count; index++)
            {
                // Cancellation is checked before each entry is touched, so a request takes effect
                // within one row. Rows already added in this call stay in the grid, and
                // totalNumArray keeps the amounts already added for them.
                if (reportJobParameter.IsCancelRequested)
                {
                    // The exception leaves SetGridData directly. Nothing here catches it or undoes
                    // the rows and sums built so far; the caller has to treat the grid and the
                    // array as incomplete.
                    throw new CancelOfCreatingReportException();
                }

                // writeScopeIndexReportData is both the resume point and the progress marker. Take
                // ten entries and a page that holds five. The first call passes 0, so index stays
                // 0; for indexes 1 to 5 the else branch copies index into it. Entry 5 overflows,
                // the loop breaks, and the value stays at 5. The next call starts with index 0,
                // sees that 5 >= 0 and jumps to 5, and the else branch then records 6, 7 and so on
                // as they are reached.
                if (writeScopeIndexReportData >= index)
                {
                    // For any non-negative saved value, this branch runs on the first iteration of
                    // every call and never again. Afterwards index++ keeps the loop one step ahead
                    // of the saved value. Assigning to the for variable is what makes the loop's
                    // own increment continue from the resumed entry, not from 1.
                    index = writeScopeIndexReportData;
                }
                else
                {
                    // The entry is recorded before its fit test. If this row turns out to be the
                    // one that overflows, the next call restarts with it instead of skipping it,
                    // and no entry is lost between pages.
                    writeScopeIndexReportData = index;
                }

                // The entry is read after index may have jumped, so on a later page this is the
                // resumed entry and not ReportData[0].
                var departmentUsage = ReportData[index];

                // The data row is added before its cells are filled, with the height GatRowHeight
                // reports for this entry. The fit test below needs the candidate row's real
                // height, and if the test fails the empty row is simply removed again.
                grid.Rows.Add().Height = GatRowHeight(ref grid, departmentUsage);

                // This index is captured before the optional extra row is added, so it always
                // names the data row and never the trailing totals row. Every cell write in the
                // column loop below goes through it.
                var gridCellRow = grid.Rows.Count - 1;

                // For the final entry, a second row of m_RowHeight is reserved now so that the fit
                // test covers the data row and the totals row together. This keeps the totals row
                // on the same page as the last entry. If the two rows do not fit, both are dropped
                // and the last entry moves to the next page, where its totals row is reserved
                // again.
                var isAddLastRow = (index == (ReportData.Count - 1));
                if (isAddLastRow)
                {
                    // 最終行を追加
                    grid.Rows.Add().Height = m_RowHeight;
                }

                // This is the height the grid would occupy if drawn at point, built from every row
                // it currently holds.
                var totalRowHeight = 0f;

                // The sum includes any rows the grid held before this call, every data row added
                // so far, and the reserved totals row when it was just added. It is recomputed
                // from scratch on each iteration, so the work grows with the number of rows on the
                // page.
                foreach (PdfGridRow gridRow in grid.Rows)
                {
                    totalRowHeight += gridRow.Height;
                }

                // The space left is the page height minus the grid's top offset, both margins and
                // the page-number band. For example, a page height of 842, point.Y of 100, margins
                // of 30 and 30 and an m_PageNumHeight of 20 give 842 - 100 - 30 - 30 - 20 = 662.
                // Rows summing to 670 make the test true, and the newest row is taken back out. A
                // total of exactly 662 still fits, because the comparison is strict.
                if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < totalRowHeight)
                {
                    // ページサイズ以上の場合はループを抜ける  
                    if (isAddLastRow)
                    {
                        // 最終行とデータ終了行が不要のため削除
                        const int removeNum = 2;
                        // On the last entry two rows were added in this iteration, the data row
                        // and the reserved totals row. Removing both from the end puts the grid
                        // back where it was before this entry.
                        grid.Rows.RemoveRange(grid.Rows.Count - removeNum, removeNum);
                    }
                    else
                    {
                        // Only this entry's data row was added, so removing the last row undoes
                        // it. The cells were not filled yet and totalNumArray was not touched, so
                        // nothing else has to be rolled back.
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    }

                    // This marks that entries remain. Together with writeScopeIndexReportData,
                    // which still equals the rejected index, it tells the caller that another page
                    // is needed.
                    isWriteReportData = true;
                    // Breaking here skips the cell filling for the rejected entry. Through the
                    // flag it also skips the totals row below. The border pass at the end still
                    // runs over the rows that stayed in the grid.
                    break;
                }

                // One cell is filled per grid column, and the switch assumes a fixed column order.
                // Column 0 is the department name, columns 1 to 12 are counts read from the entry,
                // and columns 13 to 108 are paper-size counts in eight groups of twelve. A grid
                // with more columns gets empty cells for the extras. A grid with fewer columns
                // never reaches the higher cases, and their helper calls are not made.
                for (var columnIndex = 0; columnIndex < grid.Columns.Count; columnIndex++)
                {
                    // Every branch of the switch, including default, assigns this variable before
                    // it is written to the cell.
                    String rowData = null;

                    // Each case sets the cell text, the alignment for this data row and, for count
                    // columns, the running sum. The font and the value are written after the
                    // switch, once per column.
                    switch (columnIndex)
                    {
                        // The department column is the only left-aligned data cell and the only
                        // one that adds nothing to totalNumArray, so slot 0 of the array is never
                        // written.
                        case 0:
                            // 部門
                            rowData = departmentUsage.Department;
                            // 左寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                            break;
                        // Columns 1 to 12 share one pattern. The value comes from a property of
                        // the entry, is written as its ToString text, and is added to
                        // totalNumArray at the same index as the column. The totals block below
                        // already reads slots 1 to 108 the same way, so a new column here only
                        // needs a matching slot.
                        case 1:
                            // 総印刷枚数
                            rowData = departmentUsage.TotalNum.ToString();
                            // Sums grow only after the fit test has passed. An entry pushed to the
                            // next page is therefore counted once, on the call that actually
                            // writes it. If two written rows have TotalNum values of 40 and 25,
                            // slot 1 reads 65 when the totals row is built.
                            totalNumArray[columnIndex] += departmentUsage.TotalNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // Columns 2 to 5 take the four print counts from the entry, and columns 6
                        // to 9 take the four copy counts in the same property order. Swapping two
                        // cases moves both the cell text and the slot the value is summed into, so
                        // the totals row follows the data column it sits under.
                        case 2:
                            // 片面・カラー印刷枚数
                            rowData = departmentUsage.PrintOneSidedColorNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.PrintOneSidedColorNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 3:
                            // 両面・カラー印刷枚数
                            rowData = departmentUsage.PrintTwoSidedColorNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.PrintTwoSidedColorNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 4:
                            // 片面・モノクロ印刷枚数
                            rowData = departmentUsage.PrintOneSidedMonoNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.PrintOneSidedMonoNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 5:
                            // 両面・モノクロ印刷枚数
                            rowData = departmentUsage.PrintTwoSidedMonoNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.PrintTwoSidedMonoNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 6:
                            // 片面・カラーコピー枚数
                            rowData = departmentUsage.CopyOneSidedColorNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.CopyOneSidedColorNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 7:
                            // 両面・カラーコピー枚数
                            rowData = departmentUsage.CopyTwoSidedColorNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.CopyTwoSidedColorNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 8:
                            // 片面・モノクロコピー枚数
                            rowData = departmentUsage.CopyOneSidedMonoNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.CopyOneSidedMonoNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 9:
                            // 両面・モノクロコピー枚数
                            rowData = departmentUsage.CopyTwoSidedMonoNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.CopyTwoSidedMonoNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // Columns 10 to 12 take FaxSendNum, ScanNum and FaxReceiveNum in that
                        // order. They end the fixed per-entry counts; from column 13 on, no value
                        // is read from an entry property other than Department.
                        case 10:
                            // ファクス送信
                            rowData = departmentUsage.FaxSendNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.FaxSendNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 11:
                            // 件数
                            rowData = departmentUsage.ScanNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.ScanNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 12:
                            // ファクス受信
                            rowData = departmentUsage.FaxReceiveNum.ToString();
                            totalNumArray[columnIndex] += departmentUsage.FaxReceiveNum;

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // From column 13 on, the text comes from
                        // CreateEachPaperSizeLogReportForPdfAndHtml. It is called with the job
                        // parameter, the department name, what PaperSizeDbNumToResource returns
                        // for paper-size code 1, and the column index. Across columns 13 to 24
                        // only the column index changes, so whatever tells these twelve cells
                        // apart is decided inside that helper from columnIndex.
                        case 13:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            // The helper returns text, so the text is parsed back into a number
                            // for the sum. long.Parse with default settings accepts only an
                            // optionally signed integer with surrounding white space. Null, empty
                            // or grouped text such as a value with thousands separators throws
                            // here and ends the report, so the helper's output has to stay plain
                            // digits.
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The cell shows the helper's string exactly as returned, while the sum
                        // uses the parsed number. Any surrounding white space that long.Parse
                        // tolerates would therefore appear in the PDF without changing the total.
                        case 14:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 15:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 16:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 17:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 18:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 19:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 20:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 21:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 22:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 23:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 24:
                            // (用紙サイズ)A4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // Columns 25 to 36 repeat the pattern of 13 to 24 with paper-size code 2.
                        // A new group starts every twelve columns, so column c uses code (c - 13)
                        // / 12 + 1 in integer division. For example, column 40 gives 27 / 12 = 2,
                        // plus 1, which is code 3, and column 108 gives 95 / 12 = 7, plus 1, which
                        // is code 8.
                        case 25:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 26:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 27:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 28:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 29:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 30:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 31:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 32:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 33:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 34:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 35:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 36:
                            // (用紙サイズ)A3
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 3 runs from 37 to 48. Every group calls
                        // PaperSizeDbNumToResource twelve times per row with the same code and the
                        // same optionSettings. A row with all 96 paper-size columns therefore
                        // makes 96 conversion calls and 96 helper calls.
                        case 37:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 38:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 39:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 40:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 41:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 42:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 43:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 44:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 45:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 46:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 47:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 48:
                            // (用紙サイズ)B4
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 4 runs from 49 to 60. Changing the code for a group
                        // means editing all twelve of its cases. A case left with the old code
                        // would report that column's count under a different size from its
                        // neighbours.
                        case 49:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 50:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 51:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 52:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 53:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 54:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 55:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 56:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 57:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 58:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 59:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 60:
                            // (用紙サイズ)B5
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 5 runs from 61 to 72. The right alignment set in each
                        // case applies to this data row only; the totals row sets its own
                        // alignment later.
                        case 61:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 62:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 63:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 64:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 65:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 66:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 67:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 68:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 69:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 70:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 71:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 72:
                            // (用紙サイズ)B6
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 6 runs from 73 to 84. The helper receives the
                        // department name, not the entry or its index, so two entries with the
                        // same Department give it identical inputs for the same column.
                        case 73:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 74:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 75:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 76:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 77:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 78:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 79:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 80:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 81:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 82:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 83:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 84:
                            // (用紙サイズ)B7
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 7 runs from 85 to 96. Every slot of totalNumArray is
                        // a long, so sums built across many rows and pages are held in 64-bit
                        // range whatever type the source counts have.
                        case 85:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 86:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 87:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 88:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 89:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 90:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 91:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 92:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 93:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 94:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 95:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 96:
                            // (用紙サイズ)B8
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // The group for code 8 runs from 97 to 108, the last column the switch
                        // handles. The totals switch below also stops at 108, so both switches
                        // have to be extended together if columns are added.
                        case 97:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 98:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 99:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 100:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 101:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 102:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 103:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 104:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 105:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 106:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 107:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        case 108:
                            // (用紙サイズ)B9
                            rowData = CreateEachPaperSizeLogReportForPdfAndHtml(reportJobParameter, departmentUsage.Department, JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSettings), columnIndex);
                            totalNumArray[columnIndex] += long.Parse(rowData);

                            // 右寄せ
                            grid.Rows[gridCellRow].Cells[columnIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                            break;
                        // Any column past 108 gets an empty string. It still receives the data
                        // font below, but it has no alignment set here and adds nothing to the
                        // sums.
                        default:
                            rowData = String.Empty;
                            break;
                    }

                    // フォント設定
                    grid.Rows[gridCellRow].Cells[columnIndex].Style.Font = m_GridDataFont;

                    // データ設定
                    grid.Rows[gridCellRow].Cells[columnIndex].Value = rowData;
                }
            }

            // Control reaches this point either because the entries ran out or because the loop
            // broke on overflow. The totals row is built only in the first case, which also covers
            // a ReportData that was empty from the start.
            if (!isWriteReportData)
            {
                // A grid holding a single row here has no data rows, which is the case when
                // ReportData is empty, so a row is added for the totals. When entries were
                // written, the reserved row from the final iteration is already last and is
                // reused.
                if (grid.Rows.Count == 1)
                {
                    // テーブルにデータが存在しない場合は、フッター用の行を1行挿入する
                    grid.Rows.Add().Height = m_RowHeight;
                }

                // 合計行の設定
                for (var index = 0; index < grid.Columns.Count; index++)
                {
                    // The totals row is always the last row: either the reserved row from the
                    // final entry or the row just added for an empty report.
                    var cellRowIndex = grid.Rows.Count - 1;

                    // 合計行の文字色と背景色を設定
                    grid.Rows[cellRowIndex].Cells[index].Style.TextBrush = new PdfSolidBrush(Color.White);
                    // White text on PdfDataGridFooterBackgroundColor is applied to every column of
                    // the row, including columns past 108, which get colours but no value.
                    grid.Rows[cellRowIndex].Cells[index].Style.BackgroundBrush = new PdfSolidBrush(PdfDataGridFooterBackgroundColor);

                    // The switch styles the totals row the same way as the data rows: text in
                    // column 0, right-aligned sums in the count columns, and nothing extra for any
                    // other column.
                    switch (index)
                    {
                        // Column 0 shows the resource string for the key "Total" from
                        // PCC_GlobalResources in place of a department name. It is left-aligned
                        // like the department cells above it.
                        case 0:
                            // (部門)
                            // フォント設定
                            grid.Rows[cellRowIndex].Cells[index].Style.Font = m_GridDataFont;

                            // 左寄せ
                            grid.Rows[cellRowIndex].Cells[index].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

                            // 部門
                            grid.Rows[cellRowIndex].Cells[index].Value = PCC_GlobalResources.GetString("Total");
                            break;
                        // Every count column reads its sum from the slot with the same index.
                        // Because the array accumulates over every call that receives it, on a
                        // multi-page report this row shows the grand total of all pages, not just
                        // the entries on the last page. For example, thirty rows with a ScanNum of
                        // 2, spread over three pages, give slot 11 the value 60 here.
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                        case 40:
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                        case 58:
                        case 59:
                        case 60:
                        case 61:
                        case 62:
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                        case 71:
                        case 72:
                        case 73:
                        case 74:
                        case 75:
                        case 76:
                        case 77:
                        case 78:
                        case 79:
                        case 80:
                        case 81:
                        case 82:
                        case 83:
                        case 84:
                        case 85:
                        case 86:
                        case 87:
                        case 88:
                        case 89:
                        case 90:
                        case 91:
                        case 92:
                        case 93:
                        case 94:
                        case 95:
                        case 96:
                        case 97:
                        case 98:
                        case 99:
                        case 100:
                        case 101:
                        case 102:
                        case 103:
                        case 104:
                        case 105:
                        case 106:
                        case 107:
                        case 108:
                            // フォント設定
                            grid.Rows[cellRowIndex].Cells[index].Style.Font = m_GridDataFont;

                            // 右寄せ
                            grid.Rows[cellRowIndex].Cells[index].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);

                            // データ
                            grid.Rows[cellRowIndex].Cells[index].Value = totalNumArray[index].ToString();
                            break;
                    }
                }

                // This is set only after the totals row is written, so true means the final entry
                // and its totals are on this page and no further page is needed.
                isWriteAllData = true;
            }

            // One border object with a white pen 1.5 wide is created per call and assigned to
            // every cell of the grid.
            var pdfTableBorder = new PdfBorders();
            pdfTableBorder.All = new PdfPen(Color.White, 1.5f);
            // This pass covers every row in the grid, including rows the grid held before this
            // call and the totals row. It runs whether or not the page overflowed, so the rows on
            // every page get the same borders.
            foreach (PdfGridRow pdfGridRow in grid.Rows)
            {
                foreach (PdfGridCell pdfGridCell in pdfGridRow.Cells)
                {
                    // Borders are set after all rows exist, so the reserved totals row and the row
                    // added for an empty report are included. Setting them before rows are added
                    // would leave those later rows without the white borders.
                    pdfGridCell.Style.Borders = pdfTableBorder;
                }
            }

        }  //private void SetGridData
        #endregion

    }
}
