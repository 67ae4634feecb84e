/*
 * Declares part of the device view model that an Xceed WPF Toolkit PropertyGrid displays. For each
 * special ink and for two photoconductors it holds a remaining amount, a replacement count and a
 * model number, and some inks also have C1 and C2 variants of each. The grid reads the attributes
 * on each property to decide its category, its label, its sort position and its editor. Remaining
 * values have no ReadOnly attribute, so the grid leaves them editable. Replacement counts and
 * model numbers are marked read-only and are drawn with ReadOnlyTextEditor. Every member is an
 * auto-property, so its setter raises no change notification of its own.
 */
using System.ComponentModel;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace ElnoVan.ViewModel
{
	public partial class PropertyGridDevice
	{
		#region Property Order
		/// <summary>
		/// This is the only Index1249 entry here. Order 308 puts it just ahead of the Index1250
		/// photo black entries, which start at 310. ReadOnly(true) stops edits through the property
		/// descriptor, and the Editor attribute makes the grid display the value with
		/// ReadOnlyTextEditor.
		/// </summary>
		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1249")]
		[DisplayName("Index953")]
		[PropertyOrder(308)]
		[InfoType(2)]
		public string MatteBlackInkModelNumberC2 { get; set; }

		/// <summary>
		/// Index1250 gathers the photo black set under one heading. The type is nullable so that a
		/// missing level can stay null instead of reading as zero. With no ReadOnly attribute, the
		/// grid uses its default editor for int? and the user can change the value.
		/// </summary>
		[Category("Index1250")]
		[DisplayName("Index945")]
		[PropertyOrder(310)]
		[InfoType(2)]
		public int? PhotoBlackInkRemaining { get; set; }

		/// <summary>
		/// DisplayName keys Index946 and Index947 are used for the C1 and C2 remaining values in
		/// every category that has them. This gives each ink heading the same row labels, told
		/// apart only by their category.
		/// </summary>
		[Category("Index1250")]
		[DisplayName("Index946")]
		[PropertyOrder(311)]
		[InfoType(2)]
		public int? PhotoBlackInkRemainingC1 { get; set; }

		[Category("Index1250")]
		[DisplayName("Index947")]
		[PropertyOrder(312)]
		[InfoType(2)]
		public int? PhotoBlackInkRemainingC2 { get; set; }

		/// <summary>
		/// The replacement counts follow one pattern across categories: DisplayName Index948 for
		/// the base value, then Index949 and Index950 for C1 and C2. The same pair of ReadOnly and
		/// ReadOnlyTextEditor attributes makes each count display-only.
		/// </summary>
		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index948")]
		[PropertyOrder(313)]
		[InfoType(2)]
		public int? PhotoBlackInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index949")]
		[PropertyOrder(314)]
		[InfoType(2)]
		public int? PhotoBlackInkReplacementsC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index950")]
		[PropertyOrder(315)]
		[InfoType(2)]
		public int? PhotoBlackInkReplacementsC2 { get; set; }

		/// <summary>
		/// Model numbers are stored as plain strings, and nothing in this class checks their
		/// format. DisplayName Index951 labels the base value and Index952 and Index953 label the
		/// C1 and C2 variants, the same as for the other inks.
		/// </summary>
		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index951")]
		[PropertyOrder(316)]
		[InfoType(2)]
		public string PhotoBlackInkModelNumber { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index952")]
		[PropertyOrder(317)]
		[InfoType(2)]
		public string PhotoBlackInkModelNumberC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1250")]
		[DisplayName("Index953")]
		[PropertyOrder(318)]
		[InfoType(2)]
		public string PhotoBlackInkModelNumberC2 { get; set; }

		/// <summary>
		/// Vivid magenta has only the base triple of remaining, replacements and model number, with
		/// no C1 or C2 variants. Its orders 320 to 322 start at the next multiple of ten after the
		/// photo black block, which ends at 318.
		/// </summary>
		[Category("Index1251")]
		[DisplayName("Index945")]
		[PropertyOrder(320)]
		[InfoType(2)]
		public int? VividMagentaInkRemaining { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1251")]
		[DisplayName("Index948")]
		[PropertyOrder(321)]
		[InfoType(2)]
		public int? VividMagentaInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1251")]
		[DisplayName("Index951")]
		[PropertyOrder(322)]
		[InfoType(2)]
		public string VividMagentaInkModelNumber { get; set; }

		/// <summary>
		/// Vivid light magenta repeats the three-member pattern at orders 330 to 332 under category
		/// Index1252.
		/// </summary>
		[Category("Index1252")]
		[DisplayName("Index945")]
		[PropertyOrder(330)]
		[InfoType(2)]
		public int? VividLightMagentaInkRemaining { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1252")]
		[DisplayName("Index948")]
		[PropertyOrder(331)]
		[InfoType(2)]
		public int? VividLightMagentaInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1252")]
		[DisplayName("Index951")]
		[PropertyOrder(332)]
		[InfoType(2)]
		public string VividLightMagentaInkModelNumber { get; set; }

		/// <summary>
		/// Blue uses orders 340 to 342 under Index1253 and has the same three members as the vivid
		/// inks.
		/// </summary>
		[Category("Index1253")]
		[DisplayName("Index945")]
		[PropertyOrder(340)]
		[InfoType(2)]
		public int? BlueInkRemaining { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1253")]
		[DisplayName("Index948")]
		[PropertyOrder(341)]
		[InfoType(2)]
		public int? BlueInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1253")]
		[DisplayName("Index951")]
		[PropertyOrder(342)]
		[InfoType(2)]
		public string BlueInkModelNumber { get; set; }

		/// <summary>
		/// Fluorescent pink has the full nine-member set, orders 343 to 351. Within the set, the
		/// three remaining values come first, then the replacement counts, then the model numbers,
		/// and the DisplayName keys run in the same sequence from Index945 to Index953.
		/// </summary>
		[Category("Index2507")]
		[DisplayName("Index945")]
		[PropertyOrder(343)]
		[InfoType(2)]
		public int? FluorescentPinkInkRemaining { get; set; }

		[Category("Index2507")]
		[DisplayName("Index946")]
		[PropertyOrder(344)]
		[InfoType(2)]
		public int? FluorescentPinkInkRemainingC1 { get; set; }

		[Category("Index2507")]
		[DisplayName("Index947")]
		[PropertyOrder(345)]
		[InfoType(2)]
		public int? FluorescentPinkInkRemainingC2 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index948")]
		[PropertyOrder(346)]
		[InfoType(2)]
		public int? FluorescentPinkInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index949")]
		[PropertyOrder(347)]
		[InfoType(2)]
		public int? FluorescentPinkInkReplacementsC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index950")]
		[PropertyOrder(348)]
		[InfoType(2)]
		public int? FluorescentPinkInkReplacementsC2 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index951")]
		[PropertyOrder(349)]
		[InfoType(2)]
		public string FluorescentPinkInkModelNumber { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index952")]
		[PropertyOrder(350)]
		[InfoType(2)]
		public string FluorescentPinkInkModelNumberC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2507")]
		[DisplayName("Index953")]
		[PropertyOrder(351)]
		[InfoType(2)]
		public string FluorescentPinkInkModelNumberC2 { get; set; }

		/// <summary>
		/// Fluorescent yellow has the same nine-member layout as fluorescent pink under category
		/// Index2511, with orders running from 340 to 348.
		/// </summary>
		[Category("Index2511")]
		[DisplayName("Index945")]
		[PropertyOrder(340)]
		[InfoType(2)]
		public int? FluorescentYellowInkRemaining { get; set; }

		[Category("Index2511")]
		[DisplayName("Index946")]
		[PropertyOrder(341)]
		[InfoType(2)]
		public int? FluorescentYellowInkRemainingC1 { get; set; }

		[Category("Index2511")]
		[DisplayName("Index947")]
		[PropertyOrder(342)]
		[InfoType(2)]
		public int? FluorescentYellowInkRemainingC2 { get; set; }

		/// <summary>
		/// Like the other replacement counts, these C-variant counters are read-only in the grid,
		/// so they can be changed only by assigning the property in code.
		/// </summary>
		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index948")]
		[PropertyOrder(343)]
		[InfoType(2)]
		public int? FluorescentYellowInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index949")]
		[PropertyOrder(344)]
		[InfoType(2)]
		public int? FluorescentYellowInkReplacementsC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index950")]
		[PropertyOrder(345)]
		[InfoType(2)]
		public int? FluorescentYellowInkReplacementsC2 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index951")]
		[PropertyOrder(346)]
		[InfoType(2)]
		public string FluorescentYellowInkModelNumber { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index952")]
		[PropertyOrder(347)]
		[InfoType(2)]
		public string FluorescentYellowInkModelNumberC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2511")]
		[DisplayName("Index953")]
		[PropertyOrder(348)]
		[InfoType(2)]
		public string FluorescentYellowInkModelNumberC2 { get; set; }

		/// <summary>
		/// Deep blue has only the base triple at orders 343 to 345. Index945, Index948 and Index951
		/// are the same label keys used by the other three-member inks.
		/// </summary>
		[Category("Index2598")]
		[DisplayName("Index945")]
		[PropertyOrder(343)]
		[InfoType(2)]
		public int? DeepBlueInkRemaining { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2598")]
		[DisplayName("Index948")]
		[PropertyOrder(344)]
		[InfoType(2)]
		public int? DeepBlueInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2598")]
		[DisplayName("Index951")]
		[PropertyOrder(345)]
		[InfoType(2)]
		public string DeepBlueInkModelNumber { get; set; }

		/// <summary>
		/// High density black is the second nine-member ink set here, at orders 346 to 354. Its
		/// remaining values stay editable, and its counts and model numbers are read-only.
		/// </summary>
		[Category("Index2605")]
		[DisplayName("Index945")]
		[PropertyOrder(346)]
		[InfoType(2)]
		public int? HighDensityBlackInkRemaining { get; set; }

		[Category("Index2605")]
		[DisplayName("Index946")]
		[PropertyOrder(347)]
		[InfoType(2)]
		public int? HighDensityBlackInkRemainingC1 { get; set; }

		[Category("Index2605")]
		[DisplayName("Index947")]
		[PropertyOrder(348)]
		[InfoType(2)]
		public int? HighDensityBlackInkRemainingC2 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index948")]
		[PropertyOrder(349)]
		[InfoType(2)]
		public int? HighDensityBlackInkReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index949")]
		[PropertyOrder(350)]
		[InfoType(2)]
		public int? HighDensityBlackInkReplacementsC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index950")]
		[PropertyOrder(351)]
		[InfoType(2)]
		public int? HighDensityBlackInkReplacementsC2 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index951")]
		[PropertyOrder(352)]
		[InfoType(2)]
		public string HighDensityBlackInkModelNumber { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index952")]
		[PropertyOrder(353)]
		[InfoType(2)]
		public string HighDensityBlackInkModelNumberC1 { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index2605")]
		[DisplayName("Index953")]
		[PropertyOrder(354)]
		[InfoType(2)]
		public string HighDensityBlackInkModelNumberC2 { get; set; }

		/// <summary>
		/// The photoconductor entries use the same label keys as the inks, so Index945, Index948
		/// and Index951 appear under Index1255 as well. Cyan takes orders 360 to 362.
		/// </summary>
		[Category("Index1255")]
		[DisplayName("Index945")]
		[PropertyOrder(360)]
		[InfoType(2)]
		public int? CyanPhotoconductorRemaining { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1255")]
		[DisplayName("Index948")]
		[PropertyOrder(361)]
		[InfoType(2)]
		public int? CyanPhotoconductorReplacements { get; set; }

		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1255")]
		[DisplayName("Index951")]
		[PropertyOrder(362)]
		[InfoType(2)]
		public string CyanPhotoconductorModelNumber { get; set; }

		/// <summary>
		/// The magenta photoconductor has only a remaining value and a replacement count, at orders
		/// 370 and 371. No model number property is declared for it in this class.
		/// </summary>
		[Category("Index1256")]
		[DisplayName("Index945")]
		[PropertyOrder(370)]
		[InfoType(2)]
		public int? MagentaPhotoconductorRemaining { get; set; }

		/// <summary>
		/// This read-only counter is the last entry in the property-order region. It has the
		/// highest order number in this part of the class.
		/// </summary>
		[ReadOnly(true)]
		[Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
		[Category("Index1256")]
		[DisplayName("Index948")]
		[PropertyOrder(371)]
		[InfoType(2)]
		public int? MagentaPhotoconductorReplacements { get; set; }
		#endregion
	}
}
