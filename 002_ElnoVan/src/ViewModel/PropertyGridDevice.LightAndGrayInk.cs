/*
 * Declares nullable ink counters and model-number strings on PropertyGridDevice and tags each one
 * with attributes that the Xceed WPF PropertyGrid reads to build its rows. Category groups the
 * rows, DisplayName gives the row label string, and PropertyOrder sorts the rows, so a row's place
 * comes from its order value, not its place in the source. Counters named Remaining carry no
 * ReadOnly attribute and stay editable in the grid. Replacements and ModelNumber entries are
 * marked read-only. Every member is a plain auto-property whose setter raises no event of its own.
 */
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        /// <summary>
        /// Order values here start at 214 and rise by one inside a category. Most later categories
        /// begin on a multiple of ten. ReadOnly(true) stops the grid from accepting edits. Paired
        /// with ReadOnlyTextEditor, the value is shown as text rather than in a numeric input.
        /// Every Replacements and ModelNumber row uses this pair except the two MiddleLightBlack
        /// ones further down.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1241")]
        [System.ComponentModel.DisplayName("Index949")]
        [PropertyOrder(214)]
        [InfoType(2)]
        public int? VioletInkReplacementsC1
        {
            get;
            set;
        }

        /// <summary>
        /// The C1 and C2 replacement rows use the label keys Index949 and Index950. LightCyan,
        /// LightMagenta and MatteBlack reuse the same keys, so the rows share a label text and only
        /// their Category sets them apart. Reusing a key on a new row keeps its label consistent
        /// with these.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1241")]
        [System.ComponentModel.DisplayName("Index950")]
        [PropertyOrder(215)]
        [InfoType(2)]
        public int? VioletInkReplacementsC2
        {
            get;
            set;
        }

        /// <summary>
        /// Index951 is the label key on the ModelNumber row of every category in this block. Being
        /// a reference type with no initializer, the value starts as null until something assigns
        /// it.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1241")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(216)]
        [InfoType(2)]
        public string VioletInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The C1 and C2 model-number rows take the keys Index952 and Index953, again shared with
        /// the LightCyan and LightMagenta categories. They sort right after the base model number,
        /// at 217 and 218.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1241")]
        [System.ComponentModel.DisplayName("Index952")]
        [PropertyOrder(217)]
        [InfoType(2)]
        public string VioletInkModelNumberC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1241")]
        [System.ComponentModel.DisplayName("Index953")]
        [PropertyOrder(218)]
        [InfoType(2)]
        public string VioletInkModelNumberC2
        {
            get;
            set;
        }

        /// <summary>
        /// A new category starts at 220, so 219 is free between the violet rows and this one. With
        /// no ReadOnly attribute, the grid lets the user type a value here. Being int?, the
        /// property accepts null as well as any int. The setter applies no range check, so negative
        /// or oversized numbers are stored as given. The label key Index945 is shared by every base
        /// Remaining row in this block.
        /// </summary>
        [System.ComponentModel.Category("Index1242")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(220)]
        [InfoType(2)]
        public int? GlossOptimizerInkRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// Replacement counts are display-only in the grid and use the label key Index948, as every
        /// base Replacements row here does. They can still be assigned from code through the public
        /// setter, since ReadOnly only affects the grid.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1242")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(221)]
        [InfoType(2)]
        public int? GlossOptimizerInkReplacements
        {
            get;
            set;
        }

        /// <summary>
        /// Model-number rows follow the counters in each category, so within 220–222 the order is
        /// remaining, replacements, then model number.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1242")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(222)]
        [InfoType(2)]
        public string GlossOptimizerInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Same three-row shape as the gloss optimizer category, placed ten order values later at
        /// 230, 231 and 232. Copying this shape for a new single-set ink means one Remaining row
        /// without ReadOnly and two read-only rows.
        /// </summary>
        [System.ComponentModel.Category("Index1243")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(230)]
        [InfoType(2)]
        public int? MetallicSilverInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1243")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(231)]
        [InfoType(2)]
        public int? MetallicSilverInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1243")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(232)]
        [InfoType(2)]
        public string MetallicSilverInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The LightCyan category holds nine rows, 240 to 248. The three Remaining values come
        /// first, then three Replacements, then three ModelNumbers. Inside each triple the order is
        /// base, C1, then C2. For example, 240 base remaining, 241 C1, 242 C2, then 243 begins the
        /// replacements.
        /// </summary>
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(240)]
        [InfoType(2)]
        public int? LightCyanInkRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// The C1 remaining count is editable like the base one and uses label key Index946. The C2
        /// twin uses Index947, and both keys recur in the LightMagenta and MatteBlack categories.
        /// </summary>
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index946")]
        [PropertyOrder(241)]
        [InfoType(2)]
        public int? LightCyanInkRemainingC1
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index947")]
        [PropertyOrder(242)]
        [InfoType(2)]
        public int? LightCyanInkRemainingC2
        {
            get;
            set;
        }

        /// <summary>
        /// The first read-only row of this category sits at 243, right after the three editable
        /// Remaining rows. That is why editable and display-only rows appear as two separate runs
        /// in the grid.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(243)]
        [InfoType(2)]
        public int? LightCyanInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index949")]
        [PropertyOrder(244)]
        [InfoType(2)]
        public int? LightCyanInkReplacementsC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index950")]
        [PropertyOrder(245)]
        [InfoType(2)]
        public int? LightCyanInkReplacementsC2
        {
            get;
            set;
        }

        /// <summary>
        /// The base, C1 and C2 model-number rows take the last three order slots, 246 to 248,
        /// before the next category opens at 250.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(246)]
        [InfoType(2)]
        public string LightCyanInkModelNumber
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index952")]
        [PropertyOrder(247)]
        [InfoType(2)]
        public string LightCyanInkModelNumberC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1244")]
        [System.ComponentModel.DisplayName("Index953")]
        [PropertyOrder(248)]
        [InfoType(2)]
        public string LightCyanInkModelNumberC2
        {
            get;
            set;
        }

        /// <summary>
        /// LightMagenta repeats the LightCyan layout exactly, ten order values higher. Adding ten
        /// to a LightCyan order gives the matching LightMagenta row, e.g. LightCyanInkModelNumber
        /// at 246 matches LightMagentaInkModelNumber at 256. Changing the layout of one of these
        /// two categories without the other breaks that correspondence.
        /// </summary>
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(250)]
        [InfoType(2)]
        public int? LightMagentaInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index946")]
        [PropertyOrder(251)]
        [InfoType(2)]
        public int? LightMagentaInkRemainingC1
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index947")]
        [PropertyOrder(252)]
        [InfoType(2)]
        public int? LightMagentaInkRemainingC2
        {
            get;
            set;
        }

        /// <summary>
        /// The read-only run starts at 253 here, mirroring LightCyan's 243.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(253)]
        [InfoType(2)]
        public int? LightMagentaInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index949")]
        [PropertyOrder(254)]
        [InfoType(2)]
        public int? LightMagentaInkReplacementsC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index950")]
        [PropertyOrder(255)]
        [InfoType(2)]
        public int? LightMagentaInkReplacementsC2
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(256)]
        [InfoType(2)]
        public string LightMagentaInkModelNumber
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index952")]
        [PropertyOrder(257)]
        [InfoType(2)]
        public string LightMagentaInkModelNumberC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1245")]
        [System.ComponentModel.DisplayName("Index953")]
        [PropertyOrder(258)]
        [InfoType(2)]
        public string LightMagentaInkModelNumberC2
        {
            get;
            set;
        }

        /// <summary>
        /// From here the gaps between categories shrink to five: LightBlack starts at 260 and
        /// DarkGray at 265. A new row for this category can take only 263 or 264 before it would
        /// collide with or pass the next category's rows.
        /// </summary>
        [System.ComponentModel.Category("Index1246")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(260)]
        [InfoType(2)]
        public int? LightBlackInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1246")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(261)]
        [InfoType(2)]
        public int? LightBlackInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1246")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(262)]
        [InfoType(2)]
        public string LightBlackInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// DarkGray takes 265 to 267, leaving 268 and 269 free before the next category at 270.
        /// </summary>
        [System.ComponentModel.Category("Index1247")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(265)]
        [InfoType(2)]
        public int? DarkGrayInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1247")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(266)]
        [InfoType(2)]
        public int? DarkGrayInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1247")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(267)]
        [InfoType(2)]
        public string DarkGrayInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// LightLightBlack occupies 270 to 272 with the usual editable count followed by two
        /// read-only rows.
        /// </summary>
        [System.ComponentModel.Category("Index1248")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(270)]
        [InfoType(2)]
        public int? LightLightBlackInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1248")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(271)]
        [InfoType(2)]
        public int? LightLightBlackInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1248")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(272)]
        [InfoType(2)]
        public string LightLightBlackInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Category key Index1560 groups these rows at 275 to 277. The key's value does not affect
        /// sorting, because PropertyOrder sets the position.
        /// </summary>
        [System.ComponentModel.Category("Index1560")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(275)]
        [InfoType(2)]
        public int? LightGrayInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1560")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(276)]
        [InfoType(2)]
        public int? LightGrayInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1560")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(277)]
        [InfoType(2)]
        public string LightGrayInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// MiddleLightBlack returns to a ten-step start at 280. Its Remaining row matches the other
        /// categories.
        /// </summary>
        [System.ComponentModel.Category("Index1328")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(280)]
        [InfoType(2)]
        public int? MiddleLightBlackInkRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// ReadOnly(true) is set here without an Editor attribute. The grid therefore picks its
        /// default editor for int? and shows it as read-only, so this row may look different from
        /// the other read-only rows while still refusing edits.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Index1328")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(281)]
        [InfoType(2)]
        public int? MiddleLightBlackInkReplacements
        {
            get;
            set;
        }

        /// <summary>
        /// As with the replacement count above, no Editor attribute is given. The string row uses
        /// the grid's default text editor in read-only mode.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Index1328")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(282)]
        [InfoType(2)]
        public string MiddleLightBlackInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gray takes 290 to 292, leaving 283–289 unused after MiddleLightBlack and 293–299 before
        /// MatteBlack.
        /// </summary>
        [System.ComponentModel.Category("Index1254")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(290)]
        [InfoType(2)]
        public int? GrayInkRemaining
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1254")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(291)]
        [InfoType(2)]
        public int? GrayInkReplacements
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1254")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(292)]
        [InfoType(2)]
        public string GrayInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// MatteBlack begins at 300 and runs through 307: Remaining, C1, C2 at 300–302,
        /// Replacements, C1, C2 at 303–305, then ModelNumber and ModelNumberC1 at 306–307.
        /// </summary>
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index945")]
        [PropertyOrder(300)]
        [InfoType(2)]
        public int? MatteBlackInkRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// Like the LightCyan and LightMagenta C1 counters, this row stays editable and reuses
        /// label key Index946.
        /// </summary>
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index946")]
        [PropertyOrder(301)]
        [InfoType(2)]
        public int? MatteBlackInkRemainingC1
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index947")]
        [PropertyOrder(302)]
        [InfoType(2)]
        public int? MatteBlackInkRemainingC2
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index948")]
        [PropertyOrder(303)]
        [InfoType(2)]
        public int? MatteBlackInkReplacements
        {
            get;
            set;
        }

        /// <summary>
        /// Replacement C1 and C2 rows at 304 and 305 are read-only and reuse label keys Index949
        /// and Index950.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index949")]
        [PropertyOrder(304)]
        [InfoType(2)]
        public int? MatteBlackInkReplacementsC1
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index950")]
        [PropertyOrder(305)]
        [InfoType(2)]
        public int? MatteBlackInkReplacementsC2
        {
            get;
            set;
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index951")]
        [PropertyOrder(306)]
        [InfoType(2)]
        public string MatteBlackInkModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// At 307, this is the highest order value in the block. A row meant to sort after it needs
        /// an order above 307.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [System.ComponentModel.Category("Index1249")]
        [System.ComponentModel.DisplayName("Index952")]
        [PropertyOrder(307)]
        [InfoType(2)]
        public string MatteBlackInkModelNumberC1
        {
            get;
            set;
        }
    }
}
