/*
 * Declares the nullable counters and text values of PropertyGridDevice that an Xceed WPF
 * PropertyGrid shows as rows, driven entirely by attributes rather than by code. Category groups
 * rows under a heading taken from a ResourceUtil constant, DisplayName labels each row, and
 * PropertyOrder sorts the rows, so the numbers 372 through 512 set their on-screen sequence. Most
 * rows carry ReadOnly(true) plus the ReadOnlyTextEditor editor, while the two Remaining counters
 * carry neither and so get the grid's default int? handling. Every property is an auto-property,
 * so no setter here raises a change event or checks its value.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit;
using System.Windows.Controls.Primitives;
using ElnoVan.Model;
using log4net;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        #region 著色除去（黒）プロパティ
        /// <summary>
        /// ReadOnly(true) marks this row read-only for the grid, and the Editor attribute names
        /// ReadOnlyTextEditor as the editor type used to show it. Its order value 372 sorts it
        /// among the other rows that share Category constant 1256; that constant alone decides
        /// which heading it appears under.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1256)]
        [DisplayName(ResourceUtil.INDEX_STRING_951)]
        [PropertyOrder(372)]
        [InfoType(2)]
        public string MagentaPhotoconductorModelNumber { get; set; }
        #endregion
        #region 著色除去（黄）プロパティ
        /// <summary>
        /// Unlike its neighbours this counter has no ReadOnly or Editor attribute, so the grid
        /// treats it as an editable int? row with its default editor. Null is a legal value here,
        /// and the setter stores whatever it is given without a range check.
        /// </summary>
        [Category(ResourceUtil.INDEX_STRING_1257)]
        [DisplayName(ResourceUtil.INDEX_STRING_945)]
        [PropertyOrder(380)]
        [InfoType(2)]
        public int? YellowPhotoconductorRemaining { get; set; }

        /// <summary>
        /// Shares Category 1257 with the rows just above and below, and PropertyOrder 380, 381 and
        /// 382 fixes the sequence remaining, replacements, model number inside that group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1257)]
        [DisplayName(ResourceUtil.INDEX_STRING_948)]
        [PropertyOrder(381)]
        [InfoType(2)]

        public int? YellowPhotoconductorReplacements { get; set; }

        /// <summary>
        /// A string row, so null or an empty string can both reach the grid; the order value 382
        /// keeps it last in Category 1257.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1257)]
        [DisplayName(ResourceUtil.INDEX_STRING_951)]
        [PropertyOrder(382)]
        [InfoType(2)]
        public string YellowPhotoconductorModelNumber { get; set; }
        #endregion
        #region 著色除去（赤）プロパティ
        /// <summary>
        /// Follows the same pattern as the editable counter at order 380, but under Category 1258
        /// at order 390. With no ReadOnly attribute, the user can change this value in the grid.
        /// </summary>
        [Category(ResourceUtil.INDEX_STRING_1258)]
        [DisplayName(ResourceUtil.INDEX_STRING_945)]
        [PropertyOrder(390)]
        [InfoType(2)]
        public int? BlackPhotoconductorRemaining { get; set; }

        /// <summary>
        /// Read-only counter at order 391, placed between the editable remaining row at 390 and the
        /// model number row at 392.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1258)]
        [DisplayName(ResourceUtil.INDEX_STRING_948)]
        [PropertyOrder(391)]
        [InfoType(2)]
        public int? BlackPhotoconductorReplacements { get; set; }

        /// <summary>
        /// Last row of Category 1258 and the last row in this file to use InfoType(2).
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1258)]
        [DisplayName(ResourceUtil.INDEX_STRING_951)]
        [PropertyOrder(392)]
        [InfoType(2)]
        public string BlackPhotoconductorModelNumber { get; set; }
        #endregion

        #region 紙形態カウントカテゴリプロパティ

        /// <summary>
        /// Opens the group keyed by Category 920. All twelve rows in that group use InfoType(3),
        /// while every photoconductor row above uses InfoType(2).
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_885)]
        [PropertyOrder(400)]
        [InfoType(3)]
        public int? TotalPages { get; set; }

        /// <summary>
        /// Order 401 follows TotalPages at 400. The next row jumps to 403, and because only
        /// relative order matters, the gap changes nothing on screen.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_887)]
        [PropertyOrder(401)]
        [InfoType(3)]
        public int? MonoPages { get; set; }

        /// <summary>
        /// Label constant 886 comes after 887 in display order here, and the paper-size groups
        /// below repeat that same sequence.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_886)]
        [PropertyOrder(403)]
        [InfoType(3)]
        public int? ColorPages { get; set; }

        /// <summary>
        /// Label constants 1168 and 1169 recur under every group below except the last one, so
        /// those rows read alike and only the Category heading shows which count is meant.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1168)]
        [PropertyOrder(404)]
        [InfoType(3)]

        public int? SimplexPages { get; set; }

        /// <summary>
        /// The duplex count row sits at order 405, directly after the simplex row at 404.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1169)]
        [PropertyOrder(405)]
        [InfoType(3)]

        public int? DuplexPages { get; set; }

        /// <summary>
        /// The four combined rows from order 406 to 409 pair the simplex/duplex split with the
        /// mono/colour split, each using its own label constant: 1166, 1167, 1223 and 1224.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1166)]
        [PropertyOrder(406)]
        [InfoType(3)]

        public int? SimplexMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1167)]
        [PropertyOrder(407)]
        [InfoType(3)]

        public int? SimplexColorPages { get; set; }

        /// <summary>
        /// Label 1223 sits at order 408, after both simplex combinations, matching the sequence
        /// used in every paper-size group below.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1223)]
        [PropertyOrder(408)]
        [InfoType(3)]

        public int? DuplexMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_1224)]
        [PropertyOrder(409)]
        [InfoType(3)]

        public int? DuplexColorPages { get; set; }

        /// <summary>
        /// Coverage, print length and line totals appear only in this group; the A3, A4 and A5
        /// groups repeat just the nine page-count rows, without these three.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_888)]
        [PropertyOrder(410)]
        [InfoType(3)]

        public int? TotalCoverage { get; set; }

        /// <summary>
        /// Read-only int? like its neighbours. A null value simply leaves the row without a number,
        /// and nothing here derives it from other counts.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_889)]
        [PropertyOrder(411)]
        [InfoType(3)]

        public int? TotalPrintLength { get; set; }

        /// <summary>
        /// Category, not PropertyOrder, decides which heading a row lands under; the order value
        /// only sorts it. A row added here with order 413 would therefore still appear below
        /// TotalLines in this group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_920)]
        [DisplayName(ResourceUtil.INDEX_STRING_2512)]
        [PropertyOrder(412)]
        [InfoType(3)]

        public int? TotalLines { get; set; }
        #endregion

        #region A3ledger紙形態カウントカテゴリプロパティ

        /// <summary>
        /// Opens the group keyed by Category 1170 at orders 420 to 428. It reuses the general
        /// group's label constants in the same sequence: 885, 887, 886, 1168, 1169, 1166, 1167,
        /// 1223, 1224.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_885)]
        [PropertyOrder(420)]
        [InfoType(3)]

        public int? A3LedgerTotalPages { get; set; }

        /// <summary>
        /// Same label constant 887 as MonoPages, so the grid can tell the two rows apart only by
        /// their category headings.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_887)]
        [PropertyOrder(421)]
        [InfoType(3)]

        public int? A3LedgerMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_886)]
        [PropertyOrder(422)]
        [InfoType(3)]

        public int? A3LedgerColorPages { get; set; }

        /// <summary>
        /// Simplex row at order 423, following the total, mono and colour rows exactly as in the
        /// general group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1168)]
        [PropertyOrder(423)]
        [InfoType(3)]

        public int? A3LedgerSimplexPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1169)]
        [PropertyOrder(424)]
        [InfoType(3)]

        public int? A3LedgerDuplexPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1166)]
        [PropertyOrder(425)]
        [InfoType(3)]

        public int? A3LedgerSimplexMonoPages { get; set; }

        /// <summary>
        /// Order 426 puts the simplex colour count just before the two duplex combinations at 427
        /// and 428.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1167)]
        [PropertyOrder(426)]
        [InfoType(3)]

        public int? A3LedgerSimplexColorPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1223)]
        [PropertyOrder(427)]
        [InfoType(3)]

        public int? A3LedgerDuplexMonoPages { get; set; }

        /// <summary>
        /// Order 428 ends the A3 group; the next group starts at 440.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1170)]
        [DisplayName(ResourceUtil.INDEX_STRING_1224)]
        [PropertyOrder(428)]
        [InfoType(3)]

        public int? A3LedgerDuplexColorPages { get; set; }
        #endregion

        #region A4letter紙形態カウントカテゴリプロパティ

        /// <summary>
        /// Opens the group keyed by Category 1225, with orders running from 440 to 447 and then one
        /// larger value on its last row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_885)]
        [PropertyOrder(440)]
        [InfoType(3)]

        public int? A4LetterTotalPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_887)]
        [PropertyOrder(441)]
        [InfoType(3)]

        public int? A4LetterMonoPages { get; set; }

        /// <summary>
        /// Colour total at order 442, following the same label sequence as the A3 group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_886)]
        [PropertyOrder(442)]
        [InfoType(3)]

        public int? A4LetterColorPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1168)]
        [PropertyOrder(443)]
        [InfoType(3)]

        public int? A4LetterSimplexPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1169)]
        [PropertyOrder(444)]
        [InfoType(3)]

        public int? A4LetterDuplexPages { get; set; }

        /// <summary>
        /// Order 445 keeps the combined simplex mono count after the plain simplex and duplex rows.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1166)]
        [PropertyOrder(445)]
        [InfoType(3)]

        public int? A4LetterSimplexMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1167)]
        [PropertyOrder(446)]
        [InfoType(3)]

        public int? A4LetterSimplexColorPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1223)]
        [PropertyOrder(447)]
        [InfoType(3)]

        public int? A4LetterDuplexMonoPages { get; set; }

        /// <summary>
        /// Its PropertyOrder is 478 rather than 448, yet it still sorts after
        /// A4LetterDuplexMonoPages at 447. Being the only row of Category 1225 above 447, it stays
        /// last in its group and before A5's first row at 490.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1225)]
        [DisplayName(ResourceUtil.INDEX_STRING_1224)]
        [PropertyOrder(478)]
        [InfoType(3)]

        public int? A4LetterDuplexColorPages { get; set; }
        #endregion


        #region A5紙形態カウントカテゴリプロパティ
        /// <summary>
        /// Opens the group keyed by Category 1174, with orders 490 to 498 and the same nine label
        /// constants as the A3 and A4 groups.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_885)]
        [PropertyOrder(490)]
        [InfoType(3)]
        public int? A5TotalPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_887)]
        [PropertyOrder(491)]
        [InfoType(3)]

        public int? A5MonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_886)]
        [PropertyOrder(492)]
        [InfoType(3)]

        public int? A5ColorPages { get; set; }

        /// <summary>
        /// Simplex row at order 493, matching the fourth position it holds in every other
        /// paper-size group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1168)]
        [PropertyOrder(493)]
        [InfoType(3)]

        public int? A5SimplexPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1169)]
        [PropertyOrder(494)]
        [InfoType(3)]

        public int? A5DuplexPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1166)]
        [PropertyOrder(495)]
        [InfoType(3)]

        public int? A5SimplexMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1167)]
        [PropertyOrder(496)]
        [InfoType(3)]

        public int? A5SimplexColorPages { get; set; }

        /// <summary>
        /// Duplex mono row at order 497; only the duplex colour row at 498 follows it in this
        /// group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1223)]
        [PropertyOrder(497)]
        [InfoType(3)]

        public int? A5DuplexMonoPages { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1174)]
        [DisplayName(ResourceUtil.INDEX_STRING_1224)]
        [PropertyOrder(498)]
        [InfoType(3)]

        public int? A5DuplexColorPages { get; set; }
        #endregion
        #region A6hagaki紙形態カウントカテゴリプロパティ

        /// <summary>
        /// Opens the group keyed by Category 1176. It holds only three rows, total, mono and colour
        /// at orders 510 to 512, with no simplex or duplex counts.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1176)]
        [DisplayName(ResourceUtil.INDEX_STRING_885)]
        [PropertyOrder(510)]
        [InfoType(3)]

        public int? A6HagakiTotalPages { get; set; }

        /// <summary>
        /// Mono count at order 511, reusing label constant 887 like every other mono row in this
        /// file.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1176)]
        [DisplayName(ResourceUtil.INDEX_STRING_887)]
        [PropertyOrder(511)]
        [InfoType(3)]

        public int? A6HagakiMonoPages { get; set; }

        /// <summary>
        /// Highest order value in this file, 512, so this row sorts after every other row declared
        /// here.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(ResourceUtil.INDEX_STRING_1176)]
        [DisplayName(ResourceUtil.INDEX_STRING_886)]
        [PropertyOrder(512)]
        [InfoType(3)]

        public int? A6HagakiColorPages { get; set; }
        #endregion
    }
}
