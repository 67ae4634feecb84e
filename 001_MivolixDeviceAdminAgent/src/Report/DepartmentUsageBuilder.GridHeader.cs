/*
 * Builds the header row of the department usage report's PDF grid. It reads the app settings once,
 * adds columnNum_in columns and one row to the grid it is given, then loops over every grid
 * column. For each column it sets the width and alignment, styles the cell in row 0 with the
 * header font, white text and header background, and writes a localized label picked by column
 * index. Indices 0 to 12 carry labels over all paper sizes. Indices 13 to 108 form eight blocks of
 * twelve, one per paper size number 1 to 8, whose labels add a size text from
 * JoblogCollectConverter. Any data rows placed under this header need the same column order for
 * labels and values to line up.
 */
using System;
using System.Data;
using System.Drawing;

using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.Grid;

using Mivolix.PCC;
using Mivolix.PCC.Interfaces;

using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    ///		An implementation class for PDF report builder for department usage report.
    /// </summary>
    public partial class DepartmentUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        ///		Set label string in grid header.
        /// </summary>
        /// <param name="grid_in">Object of grid header.</param>
        /// <param name="columnNum_in">columnNum param</param>
        private void SetGridHeader(ref PdfGrid grid_in, int columnNum_in)
        {
            // The settings object is read once, before any label is built, and is then handed to
            // every PaperSizeDbNumToResource call, so all size columns of one header use the same
            // settings object. Columns 0 to 12 never use it, yet it is still read even when
            // columnNum_in is small. If this read throws, no column or row has been added yet,
            // because this line runs first.
            var optionSetting = DBAccessProcedure.GetAppSetting();
            // Columns.Add with a count appends columnNum_in columns in one call. The switch has
            // labels for indices 0 to 108, so a grid of 109 columns is fully labelled. For
            // example, columnNum_in = 13 on an empty grid gives the department column, the
            // all-size total and the eleven all-size job columns, and no per-size columns. Indices
            // past 108 get an empty label.
            grid_in.Columns.Add(columnNum_in);
            // Rows.Add appends one row, but the labels and styles below are written to Rows[0],
            // which is the new row only when the grid had no rows before this call. Called after
            // data rows exist, the first data row would be restyled and overwritten with labels
            // while the new row stays blank, so this method has to run before any other row is
            // added.
            grid_in.Rows.Add();

            //Set column information
            for (int columnCounter = 0; columnCounter < grid_in.Columns.Count; columnCounter++)
            {
                // The loop bound is Columns.Count rather than columnNum_in, so any column that was
                // in the grid before this call is handled too, and labels follow the absolute
                // column index starting at 0. Every column gets the same width
                // m_WidthDataGridColumn, so the grid's total width grows linearly: 13 columns take
                // 13 times that width, and 109 columns take 109 times.
                grid_in.Columns[columnCounter].Width = m_WidthDataGridColumn;
                // This column-wide format left-aligns and vertically centers text in the column's
                // cells. The header cell replaces it below with its own centered format, so only
                // the header row is centered horizontally.
                grid_in.Columns[columnCounter].Format = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                // Font, text brush and background brush are set on the cells of row 0 alone, which
                // is what makes that row look like a header. m_GridHeaderFont and
                // PdfDataGridHeaderBackgroundColor are shared by all header cells, while a new
                // PdfSolidBrush is created for each cell, so no brush object is shared between
                // cells.
                grid_in.Rows[0].Cells[columnCounter].Style.Font = m_GridHeaderFont;
                grid_in.Rows[0].Cells[columnCounter].Style.TextBrush = new PdfSolidBrush(Color.White);
                grid_in.Rows[0].Cells[columnCounter].Style.BackgroundBrush = new PdfSolidBrush(PdfDataGridHeaderBackgroundColor);
                // Labels are stacked with Environment.NewLine into up to three lines. This
                // centered format keeps each line centered in the header cell, both horizontally
                // and vertically, whatever their differing lengths.
                grid_in.Rows[0].Cells[columnCounter].StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);
                // Starts as null, but every branch of the switch assigns it, the default branch
                // with string.Empty, so the cell value written after the switch is never null.
                string header = null;
                // Index map used by the cases: 0 is the department, 1 the total over all sizes,
                // and 2 to 9 the eight Print/Copy, Color/Mono, OneSided/TwoSided combinations.
                // Then 10 is FaxSend, 11 Scan and 12 FaxReceive. From 13 on, each paper size
                // number n from 1 to 8 owns twelve columns starting at 13 + 12 × (n − 1): offset 0
                // is the size total, offsets 1 to 8 the same eight combinations, and offsets 9 to
                // 11 FaxSend, Scan and FaxReceive. Moving a label to another index changes which
                // value it stands above.
                switch (columnCounter)
                {
                    case 0: // column 0 (0) === make row head
                        header = GlobalResources.GetString("Department");
                        break;
                    // The all-size total sits right after the department column. Unlike the totals
                    // at 13, 25, 37 and onward, it carries no paper size text.
                    case 1:
                        header = GlobalResources.GetString("TotalPageNum_AllSize");
                        break;
                    // Combination labels are three resource strings joined by Environment.NewLine:
                    // job kind, color mode, then sides. Within columns 2 to 5 (Print) and 6 to 9
                    // (Copy) the order is Color OneSided, Color TwoSided, Mono OneSided, Mono
                    // TwoSided, so sides vary fastest, then color, then job kind. The same order
                    // is kept inside every size block.
                    case 2:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided");
                        break;
                    case 3:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided");
                        break;
                    case 4:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided");
                        break;
                    // Column 5 closes the Print group; columns 2 to 5 differ only in their second
                    // and third lines.
                    case 5:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided");
                        break;
                    // Copy columns 6 to 9 mirror Print columns 2 to 5 at an offset of 4, with Copy
                    // in place of Print on the first line. For example, column 8 matches column 4
                    // as Mono OneSided.
                    case 6:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided");
                        break;
                    case 7:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided");
                        break;
                    case 8:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided");
                        break;
                    case 9:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided");
                        break;
                    // Columns 10 to 12 hold one-line labels and, like column 1, no size text. They
                    // are the last columns that do not use optionSetting.
                    case 10:
                        header = GlobalResources.GetString("FaxSend");
                        break;
                    case 11:
                        header = GlobalResources.GetString("Scan");
                        break;
                    case 12:
                        header = GlobalResources.GetString("FaxReceive");
                        break;
                    // First size block, size number 1, columns 13 to 24. A block's total, FaxSend,
                    // Scan and FaxReceive labels put the size on a second line: an opening
                    // bracket, the text from PaperSizeDbNumToResource and a closing bracket, with
                    // no leading space.
                    case 13:
                        // The bracketed size text is itself passed to GlobalResources.GetString
                        // before being appended, the same as the plain resource names. The first
                        // argument of PaperSizeDbNumToResource is the block's size number, not the
                        // column index.
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    // Combination labels in a size block keep the three stacked lines and append a
                    // space, a bracket, the size text and a closing bracket straight after the
                    // sides label. The size therefore ends the third line instead of opening a
                    // fourth, unlike the total and fax/scan labels of the same block.
                    case 14:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 15:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 16:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 17:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 18:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 19:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 20:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 21:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    // Offsets 9, 10 and 11 of each block (here 22, 23 and 24) repeat FaxSend, Scan
                    // and FaxReceive from columns 10 to 12, each with the size on a second line.
                    case 22:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 23:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    case 24:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(1, optionSetting) + ")");
                        break;
                    // Size number 2 block, columns 25 to 36, starting at 13 + 12 × 1. Its twelve
                    // branches match those of size 1 at the same offset and differ only in passing
                    // 2 to PaperSizeDbNumToResource. For example, column 30 is offset 5, Copy
                    // Color OneSided, like column 18.
                    case 25:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 26:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 27:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 28:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 29:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 30:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 31:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 32:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 33:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 34:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 35:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    case 36:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(2, optionSetting) + ")");
                        break;
                    // Size number 3 block, columns 37 to 48, starting at 13 + 12 × 2; offset 0 is
                    // again the size total.
                    case 37:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 38:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 39:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 40:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 41:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 42:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 43:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 44:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 45:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 46:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 47:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    case 48:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(3, optionSetting) + ")");
                        break;
                    // Size number 4 block, columns 49 to 60, starting at 13 + 12 × 3.
                    case 49:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    // Worked lookup for column 50: 50 − 13 = 37, and 37 divided by 12 gives 3
                    // remainder 1. The size number is therefore 3 + 1 = 4, and offset 1 is the
                    // first combination, Print Color OneSided, which is what this branch builds
                    // with size 4.
                    case 50:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 51:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 52:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 53:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 54:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 55:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 56:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 57:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 58:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 59:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    case 60:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(4, optionSetting) + ")");
                        break;
                    // Size number 5 block, columns 61 to 72, starting at 13 + 12 × 4.
                    case 61:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 62:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 63:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 64:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 65:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 66:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 67:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 68:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 69:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 70:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 71:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    case 72:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(5, optionSetting) + ")");
                        break;
                    // Size number 6 block, columns 73 to 84, starting at 13 + 12 × 5.
                    case 73:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 74:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 75:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 76:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 77:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 78:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 79:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 80:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 81:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 82:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 83:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    case 84:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(6, optionSetting) + ")");
                        break;
                    // Size number 7 block, columns 85 to 96, starting at 13 + 12 × 6.
                    case 85:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 86:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 87:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 88:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 89:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 90:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 91:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 92:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 93:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 94:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 95:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    case 96:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(7, optionSetting) + ")");
                        break;
                    // Size number 8 block, columns 97 to 108, starting at 13 + 12 × 7. It is the
                    // last block, so 108 is the highest index with a label and a full header needs
                    // 109 columns.
                    case 97:
                        header = GlobalResources.GetString("TotalPageNum") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 98:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 99:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 100:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 101:
                        header = GlobalResources.GetString("Print") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 102:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 103:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Color") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 104:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("OneSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 105:
                        header = GlobalResources.GetString("Copy") + Environment.NewLine + GlobalResources.GetString("Mono") + Environment.NewLine + GlobalResources.GetString("TwoSided") + GlobalResources.GetString(" (" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 106:
                        header = GlobalResources.GetString("FaxSend") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    case 107:
                        header = GlobalResources.GetString("Scan") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    // Column 108 is offset 11 of the size 8 block: 108 − 13 = 95, and 95 divided
                    // by 12 is 7 remainder 11, giving size 8 and FaxReceive.
                    case 108:
                        header = GlobalResources.GetString("FaxReceive") + Environment.NewLine + GlobalResources.GetString("(" + JoblogCollectConverter.PaperSizeDbNumToResource(8, optionSetting) + ")");
                        break;
                    // Indices above 108 land here and get an empty label, still with the header
                    // font, colors and centered format set above. A grid wider than 109 columns
                    // therefore shows blank header cells rather than stopping. Adding a ninth size
                    // block would need twelve new cases from 109 on.
                    default:
                        header = string.Empty;
                        break;
                }
                // The label is written once per column after the switch, to the same row 0 cell
                // that was styled at the top of the loop body. The newline characters inside it
                // split the label over several lines in the cell.
                grid_in.Rows[0].Cells[columnCounter].Value = header;

            }
        }
    }
}
