using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Scanner Service commands parameter
    /// </summary>
    public class ScanParameters
    {
        /// <summary>
        /// Each map turns an enum value into the exact string the device expects; a member left out
        /// of a map makes its setter throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ScanColorMode, string> ColorModeMap = new Dictionary<ScanColorMode, string>
        {
            { ScanColorMode.Color, "color" },
            { ScanColorMode.Monochrome, "monochrome" }
        };

        /// <summary>
        /// The text-and-image value keeps its ampersand, "text&amp;image", so it must stay as
        /// written.
        /// </summary>
        private static readonly Dictionary<ScanDocumentType, string> DocumentTypeMap = new Dictionary<ScanDocumentType, string>
        {
            { ScanDocumentType.Text, "text" },
            { ScanDocumentType.Photo, "photo" },
            { ScanDocumentType.TextAndImage, "text&image" }
        };

        /// <summary>
        /// Fixed sizes follow a region_name_widthxheight pattern with units; rotated entries swap
        /// width and height, for example A4 at 210x297mm becomes 297x210mm. The first three entries
        /// are modes, not sizes. The Excutive member maps to the correctly spelled "na_executive"
        /// string. A3, B4, Legal and Ledger have no rotated entry here.
        /// </summary>
        private static readonly Dictionary<ScanDocumentSize, string> DocumentSizeMap = new Dictionary<ScanDocumentSize, string>
        {
            { ScanDocumentSize.AutoSizeDetection, "auto_size_detection" },
            { ScanDocumentSize.AutoCropping, "auto_cropping" },
            { ScanDocumentSize.MaxArea, "max_area" },
            { ScanDocumentSize.A3, "iso_a3_297x420mm" },
            { ScanDocumentSize.A4, "iso_a4_210x297mm" },
            { ScanDocumentSize.A5, "iso_a5_148x210mm" },
            { ScanDocumentSize.B5, "jis_b5_182x257mm" },
            { ScanDocumentSize.B4, "jis_b4_257x364mm" },
            { ScanDocumentSize.Hagaki, "jpn_hagaki_100x148mm" },
            { ScanDocumentSize.Invoice, "na_invoice_5.5x8.5in" },
            { ScanDocumentSize.Excutive, "na_executive_7.25x10.5in" },
            { ScanDocumentSize.Letter, "na_letter_8.5x11in" },
            { ScanDocumentSize.Legal, "na_legal_8.5x14in" },
            { ScanDocumentSize.Ledger, "na_ledger_11x17in" },
            { ScanDocumentSize.RotatedA4, "iso_a4_rotated_297x210mm" },
            { ScanDocumentSize.RotatedA5, "iso_a5_rotated_210x148mm" },
            { ScanDocumentSize.RotatedB5, "jis_b5_rotated_257x182mm" },
            { ScanDocumentSize.RotatedHagaki, "jpn_hagaki_rotated_148x100mm" },
            { ScanDocumentSize.RotatedInvoice, "na_invoice_rotated_8.5x5.5in" },
            { ScanDocumentSize.RotatedExecutive, "na_executive_rotated_10.5x7.25in" },
            { ScanDocumentSize.RotatedLetter, "na_letter_rotated_11x8.5in" }
        };

        /// <summary>
        /// Orientation is sent on its own, separately from the rotated size strings.
        /// </summary>
        private static readonly Dictionary<ScanOrientation, string> OrientationMap = new Dictionary<ScanOrientation, string>
        {
            { ScanOrientation.Portrait, "portrait" },
            { ScanOrientation.Landscape, "landscape" }
        };

        /// <summary>
        /// On and Off become the lowercase strings "on" and "off".
        /// </summary>
        private static readonly Dictionary<ScanTwoSidedType, string> TwoSidedTypeMap = new Dictionary<ScanTwoSidedType, string>
        {
            { ScanTwoSidedType.On, "on" },
            { ScanTwoSidedType.Off, "off" }
        };

        /// <summary>
        /// Only left and top binding can be expressed.
        /// </summary>
        private static readonly Dictionary<ScanBindingDirection, string> BindingDirectionMap = new Dictionary<ScanBindingDirection, string>
        {
            { ScanBindingDirection.Left, "left" },
            { ScanBindingDirection.Top, "top" }
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public ScanParameters()
        {
        }

        /// <summary>
        /// Gets or sets a value of the scanning color mode.
        /// </summary>
        public string color_mode { get; set; }

        /// <summary>
        /// Gets or sets a value of the scanning resolution.
        /// </summary>
        public int resolution { get; set; }

        /// <summary>
        /// Gets or sets a value of the scanning density level.
        /// </summary>
        public int density { get; set; }

        /// <summary>
        /// Gets or sets a value of the scanning document type.
        /// </summary>
        public string document_type { get; set; }

        /// <summary>
        /// Gets or sets a value of the scanning document size.
        /// </summary>
        public string document_size { get; set; }

        /// <summary>
        /// Gets or sets a value of the orientation of the paper to be scanned.
        /// </summary>
        public string orientation { get; set; }

        /// <summary>
        /// Gets or sets if the machine outputs the scanned data on the reverse of the scanned original.
        /// </summary>
        public string two_sided { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the scanned original is bound to the left or to the top.
        /// </summary>
        public string binding_direction { get; set; }

        /// <summary>
        /// Set the scanning color mode.
        /// </summary>
        /// <param name="type">The scanning color mode.</param>
        public void SetColorMode(ScanColorMode type)
        {
            // Only the string fields are set through maps; resolution and density are plain ints
            // assigned directly. Any field never set stays null.
            this.color_mode = ColorModeMap[type];
        }

        /// <summary>
        /// Set the scanning document type.
        /// </summary>
        /// <param name="type">THe scanning document type.</param>
        public void SetDocumentType(ScanDocumentType type)
        {
            this.document_type = DocumentTypeMap[type];
        }

        /// <summary>
        /// Set the scanning document size.
        /// </summary>
        /// <param name="type">The scanning document size.</param>
        public void SetDocumentSize(ScanDocumentSize type)
        {
            // Setting a rotated size does not change orientation; each field is set independently.
            this.document_size = DocumentSizeMap[type];
        }

        /// <summary>
        /// Set the orientation of the paper to be scanned.
        /// </summary>
        /// <param name="type">The orientation of the paper.</param>
        public void SetOrientation(ScanOrientation type)
        {
            this.orientation = OrientationMap[type];
        }

        /// <summary>
        /// Set the value whether the machine outputs the scanned data on the reverse side of the scanned original.
        /// </summary>
        /// <param name="type">True(output the scanned data on the reverse side) or False(Not output the scanned data on the reverse side).</param>
        public void SetTwoSided(ScanTwoSidedType type)
        {
            this.two_sided = TwoSidedTypeMap[type];
        }

        /// <summary>
        /// Set the value that indicates whether the scanned original is bound to the left or to the top.
        /// </summary>
        /// <param name="type">Left binding or Top binding.</param>
        public void SetBindingDirection(ScanBindingDirection type)
        {
            this.binding_direction = BindingDirectionMap[type];
        }
    }
}
