/*
 * Declares the values a WPF property grid shows for a device's storage scan counters and its
 * consumable parts, and attributes alone decide how each row appears. Category groups the rows,
 * DisplayName labels them through shared constants, and PropertyOrder sorts them within a
 * category, so the front bezel and sheet feeder blocks reuse the same six labels and differ only
 * by category. Counts and model numbers carry ReadOnly(true) plus the ReadOnlyTextEditor editor,
 * while each Remaining value has neither and stays editable in the grid. InfoType tags every
 * property with a DeviceProperty kind: STORAGE_SCAN_COUNT for scan figures and LIFE_PARAMETER for
 * consumables. No member has logic; each is an auto-property that stays null until something
 * assigns it.
 */
namespace ElnoVan.ViewModel
{
    using System.ComponentModel;
    using System.Windows;
    using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

    public partial class PropertyGridDevice
    {


        #region Storage Scan

        // Front Bezel
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1882)] // totalScanCount: FB
        [PropertyOrder(630)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBTotalScanCount { get; set; }

        /// <summary>
        /// Like every scan figure here, this is locked twice over: ReadOnly(true) stops the grid
        /// from editing the value, and the Editor attribute makes the cell use ReadOnlyTextEditor
        /// for display.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1883)] // monoScanCount: FB
        [PropertyOrder(631)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBMonoScanCount { get; set; }

        /// <summary>
        /// PropertyOrder ranks rows that share a Category, so 632 places the color count after the
        /// mono count at 631.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1884)] // ColorScanCount: FB
        [PropertyOrder(632)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBColorScanCount { get; set; }

        /// <summary>
        /// The pages rows follow the three count rows in the same category, and orders 633 to 635
        /// keep them directly below the counts.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1971)] // totalScanPages: FB
        [PropertyOrder(633)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBTotalScanPages { get; set; }
        
        /// <summary>
        /// Being int?, the value defaults to null, which tells a never-assigned figure apart from a
        /// reported 0.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1972)] // monoScanPages: FB
        [PropertyOrder(634)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBMonoScanPages { get; set; }

        /// <summary>
        /// This is the last front bezel row at 635, and the sheet feeder block starts at 640. That
        /// leaves 636 to 639 free for another front bezel figure without renumbering anything.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2030)] // Storage Scan Count and Pages
        [DisplayName(Constants.Index1973)] // colorScanPages: FB
        [PropertyOrder(635)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? FBColorScanPages { get; set; }


        // Sheet Feeder
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // Sheet Feeder
        [DisplayName(Constants.Index1882)] // totalScanCount: SF
        [PropertyOrder(640)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFTotalScanCount { get; set; }

        /// <summary>
        /// This shares DisplayName Index1883 with FBMonoScanCount. Only the Category constant
        /// differs, so the two identically labelled rows land in separate groups.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // SheetFeeder
        [DisplayName(Constants.Index1883)] // monoScanCount: SF
        [PropertyOrder(641)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFMonoScanCount { get; set; }

        /// <summary>
        /// Sheet feeder orders 640 to 645 mirror the front bezel's 630 to 635 one for one, so both
        /// groups list their rows in the same sequence.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // SheetFeeder
        [DisplayName(Constants.Index1884)] // ColorScanCount: SF
        [PropertyOrder(642)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFColorScanCount { get; set; }

        /// <summary>
        /// This uses the same DisplayName constant as FBTotalScanPages, so changing that constant's
        /// text changes both labels at once.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // SheetFeeder
        [DisplayName(Constants.Index1971)] // totalScanPages: SF
        [PropertyOrder(643)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFTotalScanPages { get; set; }

        /// <summary>
        /// It is still tagged STORAGE_SCAN_COUNT although it holds a page figure; all twelve scan
        /// properties share that one InfoType.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // SheetFeeder
        [DisplayName(Constants.Index1972)] // monoScanPages: SF
        [PropertyOrder(644)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFMonoScanPages { get; set; }

        /// <summary>
        /// This is the last scan row, and the consumables below start at order 700.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2487)] // SheetFeeder
        [DisplayName(Constants.Index1973)] // colorScanPages: SF
        [PropertyOrder(645)]
        [InfoType(DeviceProperty.STORAGE_SCAN_COUNT)]
        public int? SFColorScanPages { get; set; }

        #endregion


        #region Consumables Replacement

        #region Transfer Unit

        /// <summary>
        /// Each consumable block follows one shape. First comes an editable Remaining with no
        /// ReadOnly or Editor attribute, then read-only Replacements and ModelNumber. Remaining
        /// therefore gets the grid's default editor for int?, and an edit lands directly in this
        /// auto-property.
        /// </summary>
        [Category(Constants.Index931)] // Transfer Unit
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(700)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? TransferUnitRemaining { get; set; }

        /// <summary>
        /// Replacements keeps the read-only text editor, so the grid shows the count but offers no
        /// way to change it.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index931)] // Transfer Unit
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(701)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? TransferUnitReplacements { get; set; }

        /// <summary>
        /// PropertyOrder only ranks rows, so 703 still follows 701 directly. A new Transfer Unit
        /// row could take 702 or 704 to 709 without touching other blocks.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index931)] // Transfer Unit
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(703)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string TransferUnitModelNumber { get; set; }

        #endregion

        #region Second Transfer Unit
        /// <summary>
        /// This block reuses the label constants 945, 948 and 951 of every single-counter block.
        /// Only Category Index932 separates its rows from the Transfer Unit's.
        /// </summary>
        [Category(Constants.Index932)] // Second Transfer Unit
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(710)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? SecondTransferUnitRemaining { get; set; }

        /// <summary>
        /// Order 711 keeps replacements directly under remaining within Index932.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index932)] // Second Transfer Unit
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(711)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? SecondTransferUnitReplacements { get; set; }

        /// <summary>
        /// ReadOnly only affects the grid, not the setter, so code can still assign this string
        /// freely.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index932)] // Second Transfer Unit
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(712)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string SecondTransferUnitModelNumber { get; set; }
        #endregion

        #region Fuser Unit
        /// <summary>
        /// From 710 on, each single-counter block takes its own tens range. Units digit 0 is
        /// remaining, 1 is replacements and 2 is model number; for example, the fuser uses 720, 721
        /// and 722.
        /// </summary>
        [Category(Constants.Index933)] // Fuser Unit
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(720)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? FuserUnitRemaining { get; set; }

        /// <summary>
        /// Like remaining, replacements is int?, so a missing count is null rather than 0.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index933)] // Fuser Unit
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(721)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? FuserUnitReplacements { get; set; }

        /// <summary>
        /// The fuser's model number is a string shown as plain read-only text.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index933)] // Fuser Unit
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(722)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string FuserUnitModelNumber { get; set; }
        #endregion

        #region Waste Toner Box
        /// <summary>
        /// The setter has no logic and stores whatever the grid or caller passes, null included.
        /// </summary>
        [Category(Constants.Index934)] // Waste Toner Box
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(730)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? WasteTonerBoxRemaining { get; set; }

        /// <summary>
        /// This is read-only in the grid under Category Index934.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index934)] // Waste Toner Box
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(731)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? WasteTonerBoxReplacements { get; set; }

        /// <summary>
        /// Order 732 closes the Waste Toner Box block before Transfer Belt starts at 740.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index934)] // Waste Toner Box
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(732)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string WasteTonerBoxModelNumber { get; set; }
        #endregion

        #region Transfer Belt
        /// <summary>
        /// The Transfer Belt block uses orders 740 to 742.
        /// </summary>
        [Category(Constants.Index935)] // Transfer Belt
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(740)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? TransferBeltRemaining { get; set; }

        /// <summary>
        /// The replacements count is grouped with the belt rows by its shared Category constant.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index935)] // Transfer Belt
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(741)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? TransferBeltReplacements { get; set; }

        /// <summary>
        /// The belt model number is read-only and tagged LIFE_PARAMETER like every consumable row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index935)] // Transfer Belt
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(742)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string TransferBeltModelNumber { get; set; }
        #endregion

        #region Maintenance Box Unit1
        /// <summary>
        /// The three maintenance box units are separate categories (936, 937, 938) with identical
        /// shape, starting at 750, 760 and 770.
        /// </summary>
        [Category(Constants.Index936)] // Maintenance Box Unit1
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(750)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit1Remaining { get; set; }

        /// <summary>
        /// This is the unit 1 replacements row, read-only.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index936)] // Maintenance Box Unit1
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(751)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit1Replacements { get; set; }

        /// <summary>
        /// This is the unit 1 model number, order 752.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index936)] // Maintenance Box Unit1
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(752)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string MaintenanceBoxUnit1ModelNumber { get; set; }
        #endregion

        #region Maintenance Box Unit2
        /// <summary>
        /// Unit 2 repeats unit 1's layout, shifted ten orders up.
        /// </summary>
        [Category(Constants.Index937)] // Maintenance Box Unit2
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(760)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit2Remaining { get; set; }

        /// <summary>
        /// The unit 2 replacements row is read-only.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index937)] // Maintenance Box Unit2
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(761)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit2Replacements { get; set; }

        /// <summary>
        /// This is the unit 2 model number, order 762.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index937)] // Maintenance Box Unit2
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(762)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string MaintenanceBoxUnit2ModelNumber { get; set; }
        #endregion

        #region Maintenance Box Unit3
        /// <summary>
        /// Unit 3 begins at 770, the last tens-spaced block.
        /// </summary>
        [Category(Constants.Index938)] // Maintenance Box Unit3
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(770)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit3Remaining { get; set; }

        /// <summary>
        /// The unit 3 replacements row is read-only.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index938)] // Maintenance Box Unit3
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(771)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceBoxUnit3Replacements { get; set; }

        /// <summary>
        /// Order 772 ends the tens-spaced blocks, and Cleaning continues from 773 in steps of one.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index938)] // Maintenance Box Unit3
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(772)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string MaintenanceBoxUnit3ModelNumber { get; set; }
        #endregion

        #region Cleaning
        /// <summary>
        /// Cleaning has an overall value plus C1 and C2 variants, giving nine rows ordered 773 to
        /// 781. All three remaining rows come first, then all replacements, then all model numbers.
        /// </summary>
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(773)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningRemaining { get; set; }

        /// <summary>
        /// The C1 and C2 rows use their own label constants, 946 and 947, rather than sharing 945.
        /// </summary>
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index946)] // remainingC1
        [PropertyOrder(774)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningRemainingC1 { get; set; }

        /// <summary>
        /// The C2 remaining value is editable like the other two remaining rows, at order 775.
        /// </summary>
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index947)] // remainingC2
        [PropertyOrder(775)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningRemainingC2 { get; set; }

        /// <summary>
        /// The replacement counts, overall then C1 and C2, are read-only like every other
        /// replacements row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(776)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningReplacements { get; set; }

        /// <summary>
        /// This row uses label constant 949, order 777.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index949)] // replacementsC1
        [PropertyOrder(777)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningReplacementsC1 { get; set; }

        /// <summary>
        /// This row uses label constant 950, order 778, which is the last replacements row before
        /// the model numbers.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index950)] // replacementsC2
        [PropertyOrder(778)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? CleaningReplacementsC2 { get; set; }


        /// <summary>
        /// The model numbers start at 779 and take labels 951 to 953.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(779)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string CleaningModelNumber { get; set; }

        /// <summary>
        /// This is the C1 model number, a read-only string.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index952)] // modelNumberC1
        [PropertyOrder(780)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string CleaningModelNumberC1 { get; set; }

        /// <summary>
        /// This is the C2 model number, order 781, the last Cleaning row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index939)] // Cleaning
        [DisplayName(Constants.Index953)] // modelNumberC2
        [PropertyOrder(781)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string CleaningModelNumberC2 { get; set; }
        #endregion

        #region Maintenance Liquid
        /// <summary>
        /// Maintenance Liquid has its own category, Index2607, but continues Cleaning's numbering.
        /// Its eight rows run 782 to 789, directly after Cleaning's 781.
        /// </summary>
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index945)] // remaining
        [PropertyOrder(782)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidRemaining { get; set; }

        /// <summary>
        /// It reuses Cleaning's C1 label constant 946, so the two categories show matching row
        /// names.
        /// </summary>
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index946)] // remainingC1
        [PropertyOrder(783)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidRemainingC1 { get; set; }

        /// <summary>
        /// The C2 remaining value is editable, at order 784.
        /// </summary>
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index947)] // remainingC2
        [PropertyOrder(784)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidRemainingC2 { get; set; }

        /// <summary>
        /// The replacements rows run 785 to 787, all read-only.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index948)] // replacements
        [PropertyOrder(785)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidReplacements { get; set; }

        /// <summary>
        /// This is the C1 replacements row, label 949.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index949)] // replacementsC1
        [PropertyOrder(786)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidReplacementsC1 { get; set; }

        /// <summary>
        /// This is the C2 replacements row, label 950.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index950)] // replacementsC2
        [PropertyOrder(787)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public int? MaintenanceLiquidReplacementsC2 { get; set; }

        /// <summary>
        /// The model numbers follow at 788.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index951)] // modelNumber
        [PropertyOrder(788)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string MaintenanceLiquidModelNumber { get; set; }

        /// <summary>
        /// Order 789 is the final row in both the consumables region and the file.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category(Constants.Index2607)] // Maintenance Liquid
        [DisplayName(Constants.Index952)] // modelNumberC1
        [PropertyOrder(789)]
        [InfoType(DeviceProperty.LIFE_PARAMETER)]
        public string MaintenanceLiquidModelNumberC1 { get; set; }
        #endregion


        #endregion
    }
}
