/*
 * Declares one device's colour-ink figures as auto-properties of PropertyGridDevice, with no logic
 * of their own. Attributes from System.ComponentModel and the Xceed WPF Toolkit PropertyGrid set
 * how each value is grouped, labelled, ordered and edited in the grid. Each ink colour has its own
 * Category string. Inside it are Remaining, Replacements and ModelNumber kinds, and some colours
 * add C1 and C2 variants. Remaining values stay editable, while Replacements and ModelNumber
 * values are locked with ReadOnly(true) plus ReadOnlyTextEditor. Every property carries
 * InfoType(InfoTypes.ColourInk) as a shared tag, and none of the setters raises a change
 * notification itself.
 */
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using System.ComponentModel;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        /// <summary>
        /// This is the only property here under category Index1233, and its PropertyOrder of 88 is
        /// lower than any other order in this file. Like every ModelNumber property, it is a string
        /// marked ReadOnly(true) with ReadOnlyTextEditor as both editor type and base type, so the
        /// grid shows it without user edits. Code can still assign it through the public setter.
        /// Its label Index953 is the same string that labels the C2 model number in every other
        /// colour group.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1233")]
        [DisplayName("Index953")]
        [PropertyOrder(88)]
        [InfoType(InfoTypes.ColourInk)]
        public string CyanInkModelNumberC2 { get; set; }

        /// <summary>
        /// This opens the Index1234 group, whose nine properties use the consecutive orders 100 to
        /// 108. They run as three Remaining values (100–102), then three Replacements (103–105),
        /// then three ModelNumbers (106–108). Remaining carries no ReadOnly or Editor attribute, so
        /// the grid picks its default editor for int? and the user may change the value. Null
        /// stands for no value, and nothing in this file assigns a default, so a new instance
        /// starts with every property null.
        /// </summary>
        [Category("Index1234")]
        [DisplayName("Index945")]
        [PropertyOrder(100)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkRemaining { get; set; }

        /// <summary>
        /// The C1 and C2 Remaining variants follow the same editable pattern, labelled Index946 and
        /// Index947. These three DisplayName strings recur in every group that has the variants.
        /// The visible label therefore comes from the DisplayName string, and only the Category
        /// tells the colours apart.
        /// </summary>
        [Category("Index1234")]
        [DisplayName("Index946")]
        [PropertyOrder(101)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkRemainingC1 { get; set; }

        [Category("Index1234")]
        [DisplayName("Index947")]
        [PropertyOrder(102)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkRemainingC2 { get; set; }

        /// <summary>
        /// Replacements counts are shown but locked. ReadOnly(true) blocks edits in the grid, and
        /// the Editor attribute names ReadOnlyTextEditor for the displayed text. The three
        /// Replacements in each full group take the labels Index948, Index949 and Index950 in base,
        /// C1, C2 order.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index948")]
        [PropertyOrder(103)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index949")]
        [PropertyOrder(104)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkReplacementsC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index950")]
        [PropertyOrder(105)]
        [InfoType(InfoTypes.ColourInk)]
        public int? MagentaInkReplacementsC2 { get; set; }

        /// <summary>
        /// Index951 labels the base model number in every colour group that has one, and Index952
        /// and Index953 label the C1 and C2 model numbers. Being strings, these hold null until
        /// assigned, unlike nothing else here.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index951")]
        [PropertyOrder(106)]
        [InfoType(InfoTypes.ColourInk)]
        public string MagentaInkModelNumber { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index952")]
        [PropertyOrder(107)]
        [InfoType(InfoTypes.ColourInk)]
        public string MagentaInkModelNumberC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1234")]
        [DisplayName("Index953")]
        [PropertyOrder(108)]
        [InfoType(InfoTypes.ColourInk)]
        public string MagentaInkModelNumberC2 { get; set; }

        /// <summary>
        /// Yellow repeats the Magenta layout shifted by 20: category Index1235, orders 120 to 128,
        /// and the same DisplayName strings in the same slots. For example, YellowInkReplacements
        /// takes 123, just as MagentaInkReplacements takes 103.
        /// </summary>
        [Category("Index1235")]
        [DisplayName("Index945")]
        [PropertyOrder(120)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkRemaining { get; set; }

        [Category("Index1235")]
        [DisplayName("Index946")]
        [PropertyOrder(121)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkRemainingC1 { get; set; }

        [Category("Index1235")]
        [DisplayName("Index947")]
        [PropertyOrder(122)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkRemainingC2 { get; set; }

        /// <summary>
        /// Read-only for the same reason as the Magenta Replacements: ReadOnly(true) together with
        /// ReadOnlyTextEditor.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index948")]
        [PropertyOrder(123)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index949")]
        [PropertyOrder(124)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkReplacementsC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index950")]
        [PropertyOrder(125)]
        [InfoType(InfoTypes.ColourInk)]
        public int? YellowInkReplacementsC2 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index951")]
        [PropertyOrder(126)]
        [InfoType(InfoTypes.ColourInk)]
        public string YellowInkModelNumber { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index952")]
        [PropertyOrder(127)]
        [InfoType(InfoTypes.ColourInk)]
        public string YellowInkModelNumberC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1235")]
        [DisplayName("Index953")]
        [PropertyOrder(128)]
        [InfoType(InfoTypes.ColourInk)]
        public string YellowInkModelNumberC2 { get; set; }

        /// <summary>
        /// Black follows the same nine-slot layout under category Index1236, with orders 140 to
        /// 148. That keeps Remaining, Replacements and ModelNumber in that sequence inside the
        /// category.
        /// </summary>
        [Category("Index1236")]
        [DisplayName("Index945")]
        [PropertyOrder(140)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkRemaining { get; set; }

        [Category("Index1236")]
        [DisplayName("Index946")]
        [PropertyOrder(141)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkRemainingC1 { get; set; }

        [Category("Index1236")]
        [DisplayName("Index947")]
        [PropertyOrder(142)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkRemainingC2 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index948")]
        [PropertyOrder(143)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index949")]
        [PropertyOrder(144)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkReplacementsC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index950")]
        [PropertyOrder(145)]
        [InfoType(InfoTypes.ColourInk)]
        public int? BlackInkReplacementsC2 { get; set; }

        /// <summary>
        /// The base Black model number sits at order 146, six after the group start of 140,
        /// matching the position of every other base ModelNumber in a full group.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index951")]
        [PropertyOrder(146)]
        [InfoType(InfoTypes.ColourInk)]
        public string BlackInkModelNumber { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index952")]
        [PropertyOrder(147)]
        [InfoType(InfoTypes.ColourInk)]
        public string BlackInkModelNumberC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1236")]
        [DisplayName("Index953")]
        [PropertyOrder(148)]
        [InfoType(InfoTypes.ColourInk)]
        public string BlackInkModelNumberC2 { get; set; }

        /// <summary>
        /// Orange uses category Index1237 and orders 160 to 168. The next group starts only 10
        /// later at 170, whereas earlier groups started 20 apart (100, 120, 140, 160).
        /// </summary>
        [Category("Index1237")]
        [DisplayName("Index945")]
        [PropertyOrder(160)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkRemaining { get; set; }

        [Category("Index1237")]
        [DisplayName("Index946")]
        [PropertyOrder(161)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkRemainingC1 { get; set; }

        [Category("Index1237")]
        [DisplayName("Index947")]
        [PropertyOrder(162)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkRemainingC2 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index948")]
        [PropertyOrder(163)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index949")]
        [PropertyOrder(164)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkReplacementsC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index950")]
        [PropertyOrder(165)]
        [InfoType(InfoTypes.ColourInk)]
        public int? OrangeInkReplacementsC2 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index951")]
        [PropertyOrder(166)]
        [InfoType(InfoTypes.ColourInk)]
        public string OrangeInkModelNumber { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index952")]
        [PropertyOrder(167)]
        [InfoType(InfoTypes.ColourInk)]
        public string OrangeInkModelNumberC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1237")]
        [DisplayName("Index953")]
        [PropertyOrder(168)]
        [InfoType(InfoTypes.ColourInk)]
        public string OrangeInkModelNumberC2 { get; set; }

        /// <summary>
        /// Green has only the base trio under category Index1238, at orders 170 to 172, with no C1
        /// or C2 variants. Its labels stay Index945, Index948 and Index951, so the grid shows the
        /// same names as the base rows of the fuller groups.
        /// </summary>
        [Category("Index1238")]
        [DisplayName("Index945")]
        [PropertyOrder(170)]
        [InfoType(InfoTypes.ColourInk)]
        public int? GreenInkRemaining { get; set; }

        /// <summary>
        /// Even in the short groups, Replacements keeps the read-only pair of attributes while
        /// Remaining above stays editable.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1238")]
        [DisplayName("Index948")]
        [PropertyOrder(171)]
        [InfoType(InfoTypes.ColourInk)]
        public int? GreenInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1238")]
        [DisplayName("Index951")]
        [PropertyOrder(172)]
        [InfoType(InfoTypes.ColourInk)]
        public string GreenInkModelNumber { get; set; }

        /// <summary>
        /// White returns to the full nine-property layout under category Index1239, with orders 180
        /// to 188.
        /// </summary>
        [Category("Index1239")]
        [DisplayName("Index945")]
        [PropertyOrder(180)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkRemaining { get; set; }

        [Category("Index1239")]
        [DisplayName("Index946")]
        [PropertyOrder(181)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkRemainingC1 { get; set; }

        [Category("Index1239")]
        [DisplayName("Index947")]
        [PropertyOrder(182)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkRemainingC2 { get; set; }

        /// <summary>
        /// The three White Replacements values, at orders 183 to 185, are read-only like those of
        /// every other colour.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index948")]
        [PropertyOrder(183)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index949")]
        [PropertyOrder(184)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkReplacementsC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index950")]
        [PropertyOrder(185)]
        [InfoType(InfoTypes.ColourInk)]
        public int? WhiteInkReplacementsC2 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index951")]
        [PropertyOrder(186)]
        [InfoType(InfoTypes.ColourInk)]
        public string WhiteInkModelNumber { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index952")]
        [PropertyOrder(187)]
        [InfoType(InfoTypes.ColourInk)]
        public string WhiteInkModelNumberC1 { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1239")]
        [DisplayName("Index953")]
        [PropertyOrder(188)]
        [InfoType(InfoTypes.ColourInk)]
        public string WhiteInkModelNumberC2 { get; set; }

        /// <summary>
        /// Red mirrors Green with only the base trio, under category Index1240 at orders 200 to
        /// 202. The gap from White's last order of 188 to 200 leaves no other property between
        /// them.
        /// </summary>
        [Category("Index1240")]
        [DisplayName("Index945")]
        [PropertyOrder(200)]
        [InfoType(InfoTypes.ColourInk)]
        public int? RedInkRemaining { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1240")]
        [DisplayName("Index948")]
        [PropertyOrder(201)]
        [InfoType(InfoTypes.ColourInk)]
        public int? RedInkReplacements { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1240")]
        [DisplayName("Index951")]
        [PropertyOrder(202)]
        [InfoType(InfoTypes.ColourInk)]
        public string RedInkModelNumber { get; set; }

        /// <summary>
        /// Violet, under category Index1241, holds the three editable Remaining values at orders
        /// 210 to 212 and one Replacements value. Its labels Index945 to Index947 are the same
        /// Remaining labels used by every other colour.
        /// </summary>
        [Category("Index1241")]
        [DisplayName("Index945")]
        [PropertyOrder(210)]
        [InfoType(InfoTypes.ColourInk)]
        public int? VioletInkRemaining { get; set; }

        [Category("Index1241")]
        [DisplayName("Index946")]
        [PropertyOrder(211)]
        [InfoType(InfoTypes.ColourInk)]
        public int? VioletInkRemainingC1 { get; set; }

        [Category("Index1241")]
        [DisplayName("Index947")]
        [PropertyOrder(212)]
        [InfoType(InfoTypes.ColourInk)]
        public int? VioletInkRemainingC2 { get; set; }

        /// <summary>
        /// The highest order in this file is 213. As with every other Replacements value, the grid
        /// shows it read-only, while its three Remaining siblings above stay editable.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1241")]
        [DisplayName("Index948")]
        [PropertyOrder(213)]
        [InfoType(InfoTypes.ColourInk)]
        public int? VioletInkReplacements { get; set; }
    }
}
