/*
 * Turns one dynamic sheet record from notification POST data into a SheetData. Parse rejects a
 * null record, then maps the paper_size text to a SurfacePaperSize through the static PaperSizeMap
 * table, casts num_sheets to int, and finally rejects negative counts. The table is read-only and
 * shared by every call.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// section_data(Sheet) for notification POST data
    /// </summary>
    public class SheetData
    {
        /// <summary>
        /// PaperSize
        /// </summary>
        public SurfacePaperSize PaperSize { get; set; }

        /// <summary>
        /// NumSheets
        /// </summary>
        public int NumSheets { get; set; }

        /// <summary>
        /// Parse data for SheetData
        /// </summary>
        /// <exception cref="MivolixHelloApiArgumentException">Invalid argument</exception>
        /// <exception cref="MivolixHelloSectionParsingException">Cannot parse section data</exception>
        /// <param name="item">Section_data(Sheet)</param>
        /// <returns>Parsed data of SheetData</returns>
        internal static SheetData Parse(dynamic item)
        {
            // Null is checked before any member is read, because reading paper_size on a null
            // dynamic would fail with a runtime binder error instead of this API's exception.
            if (item == null)
            {
                throw new MivolixHelloApiArgumentException();
            }

            // Equal to object constructor
            SheetData sheetData = new SheetData
            {
                PaperSize = PaperSizeMap[item.paper_size],
                NumSheets = (int)item.num_sheets
            };

            // The count is checked only after the object is built, so a paper_size string missing
            // from PaperSizeMap fails first, with the dictionary's KeyNotFoundException. A count
            // of 0 passes, while -1 throws.
            if (sheetData.NumSheets < 0)
            {
                // The exception carries the name of the rejected JSON field.
                throw new MivolixHelloSectionParsingException("num_sheets");
            }

            return sheetData;
        }

        /// <summary>
        /// Keys must match the incoming text exactly, with the default case-sensitive comparer.
        /// Combined keys such as A4/Letter map two physical sizes to one enum value.
        /// </summary>
        private static readonly Dictionary<string, SurfacePaperSize> PaperSizeMap = new Dictionary<
            string,
            SurfacePaperSize
        >
        {
            { "iso_a3_297x420mm/na_ledger_11x17in", SurfacePaperSize.A3orLedger },
            { "iso_a4_210x297mm/na_letter_8.5x11in", SurfacePaperSize.A4orLetter },
            { "iso_a5_148x210mm", SurfacePaperSize.A5 },
            { "iso_a6_105x148mm", SurfacePaperSize.A6 },
            { "jis_b4_257x364mm/na_legal_8.5x14in", SurfacePaperSize.B4orLegal },
            { "jis_b5_182x257mm", SurfacePaperSize.B5 },
            { "envelope", SurfacePaperSize.Envelope },
            { "other", SurfacePaperSize.Other },
        };
    }
}
