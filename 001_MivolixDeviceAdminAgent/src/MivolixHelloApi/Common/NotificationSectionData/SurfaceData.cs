/*
 * Turns one dynamic surface record from notification POST data into a SurfaceData. Parse rejects a
 * null record, maps paper_size through the static PaperSizeMap table, casts color and two_sided to
 * bool and num_surfaces to int, and then rejects a negative count. The table holds the same
 * entries as SheetData's, so a new paper size has to be added to both for both parsers to accept
 * it.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// surfaces(Surface) for notification POST data
    /// </summary>
    public class SurfaceData
    {
        /// <summary>
        /// PaperSize
        /// </summary>
        public SurfacePaperSize PaperSize { get; set; }

        /// <summary>
        /// TwoSided
        /// </summary>
        public bool TwoSided { get; set; }

        /// <summary>
        /// Color
        /// </summary>
        public bool Color { get; set; }

        /// <summary>
        /// NumSurfaces
        /// </summary>
        public int NumSurfaces { get; set; }

        /// <summary>
        /// Parse data for SurfaceData
        /// </summary>
        /// <exception cref="MivolixHelloApiArgumentException">Invalid argument</exception>
        /// <exception cref="MivolixHelloSectionParsingException">Cannot parse section data</exception>
        /// <param name="item">Section_data(Surface)</param>
        /// <returns>Parsed data of SurfaceData</returns>
        internal static SurfaceData Parse(dynamic item)
        {
            // Null is rejected before any dynamic member access, so callers get this API's
            // argument exception rather than a runtime binder error.
            if (item == null)
            {
                throw new MivolixHelloApiArgumentException();
            }

            // Equal to object constructor
            SurfaceData surfaceData = new SurfaceData
            {
                PaperSize = PaperSizeMap[item.paper_size],
                Color = (bool)item.color,
                TwoSided = (bool)item.two_sided,
                NumSurfaces = (int)item.num_surfaces
            };

            // Only the count gets a range check. The boolean casts and the paper_size lookup have
            // already run, so a bad value in those fields throws during construction, before this
            // check.
            if (surfaceData.NumSurfaces < 0)
            {
                // The exception carries the field name num_surfaces, matching the JSON key.
                throw new MivolixHelloSectionParsingException("num_surfaces");
            }

            return surfaceData;
        }

        /// <summary>
        /// A case-sensitive, exact-match lookup from the wire's paper_size strings to
        /// SurfacePaperSize; any string not listed throws KeyNotFoundException during Parse.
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
