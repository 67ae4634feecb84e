/*
 * Adds display-only device values to the PropertyGrid view-model: paper size and remaining-paper
 * text per cassette and for a high-capacity unit, error and usage counters, per-pin head values,
 * and print totals. The Xceed PropertyGrid reads these properties and uses their attributes to
 * group rows by Category, label them by DisplayName, order them within a category by
 * PropertyOrder, and show them through ReadOnlyTextEditor. Every block also carries an InfoType
 * number (2, 3 or 4), shared by all properties in that block. All values are auto-properties
 * filled through their public setters except ErrorTotalCount, which is recomputed from four of the
 * error counts each time it is read.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Windows;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// プロパティグリッドデータ
    /// </summary>
    public partial class PropertyGridDevice
    {

        #region マネージド部

        /// <summary>
        /// PropertyOrder 2 puts this remaining-paper row second within category Index1386. The
        /// value is a string, so whatever text is assigned is shown as-is, with no parsing or unit
        /// handling in this class.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1386")]
        [DisplayName("Index945")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(2)]
        public string Cassette3PaperRemaining { get; set; }

        /// <summary>
        /// Each cassette gets its own category but reuses the same two DisplayName keys, Index2222
        /// for size at order 1 and Index945 for remaining at order 2, so every cassette group shows
        /// the same two labels in the same order.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1387")]
        [DisplayName("Index2222")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(1)]
        [InfoType(2)]
        public string Cassette4PaperSize { get; set; }

        /// <summary>
        /// Second row of the Index1387 group. Its order and label key match the other
        /// remaining-paper rows, which keeps the cassette groups uniform.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1387")]
        [DisplayName("Index945")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(2)]
        public string Cassette4PaperRemaining { get; set; }

        /// <summary>
        /// Cassette 5 follows the same size/remaining pair pattern under category Index1388.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1388")]
        [DisplayName("Index2222")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(1)]
        [InfoType(2)]
        public string Cassette5PaperSize { get; set; }

        /// <summary>
        /// Remaining-paper row for category Index1388, ordered after the size row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1388")]
        [DisplayName("Index945")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(2)]
        public string Cassette5PaperRemaining { get; set; }

        /// <summary>
        /// The high-capacity unit uses the same two label keys and orders as the cassettes, under
        /// its own category Index2224.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2224")]
        [DisplayName("Index2222")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(1)]
        [InfoType(2)]
        public string HighCapacityUnitPaperSize { get; set; }

        /// <summary>
        /// Closes the InfoType(2) block. Like the other paper fields it is a plain string, so an
        /// unassigned value stays null.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2224")]
        [DisplayName("Index945")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(2)]
        public string HighCapacityUnitPaperRemaining { get; set; }

        #endregion

        #region プロダクションプリンタモード
        /// <summary>
        /// Get-only, with no backing field. Each read rebuilds the total from ErrorFatalCount,
        /// ErrorPaperJamCount, ErrorDuplexFeedCount and ErrorPaperProtectionCount, so it always
        /// reflects their current values. Order 900 places it ahead of those four rows (901–904) in
        /// category Index1881.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index1607")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(900)]
        [InfoType(4)]
        public Nullable<int> ErrorTotalCount
        {
            // The getter has no side effects and can be called any number of times; the grid may
            // read it repeatedly.
            get
            {
                // A null count contributes 0. Example: Fatal 2, PaperJam null, DuplexFeed 3,
                // PaperProtection 0 gives 2 + 0 + 3 + 0 = 5. EnergizationTime, the scan counts and
                // the head pins share this category but are not part of the sum.
                int total  = ((this.ErrorFatalCount == null ? 0 : (int)this.ErrorFatalCount)) +
                             ((this.ErrorPaperJamCount == null ? 0 : (int)this.ErrorPaperJamCount)) +
                             ((this.ErrorDuplexFeedCount == null ? 0 : (int)this.ErrorDuplexFeedCount)) +
                             ((this.ErrorPaperProtectionCount == null ? 0 : (int)this.ErrorPaperProtectionCount));
                // A zero sum is turned into null. As a result, all four counts null and all four
                // counts set to 0 both produce the same null total.
                if (total == 0)
                {
                    // A null total is returned the same way as a null stored count, so this row
                    // matches the form of an unset field.
                    return null;
                }
                // Any nonzero sum is returned, converted implicitly to int?. A negative sum is
                // also returned, since only exactly 0 is mapped to null.
                return total;
            }
        }

        /// <summary>
        /// First addend of ErrorTotalCount. Assigning it changes what the total returns on its next
        /// read.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index1888")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(901)]
        [InfoType(4)]
        public Nullable<int> ErrorFatalCount { get; set; }

        /// <summary>
        /// Second addend of ErrorTotalCount; null here counts as 0 in the total.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index1889")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(902)]
        [InfoType(4)]
        public Nullable<int> ErrorPaperJamCount { get; set; }

        /// <summary>
        /// Third addend of ErrorTotalCount, ordered directly after the paper-jam row.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index1890")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(903)]
        [InfoType(4)]
        public Nullable<int> ErrorDuplexFeedCount { get; set; }

        /// <summary>
        /// Last addend of ErrorTotalCount. Order 904 ends the block of counts that feed the total.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2401")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(904)]
        [InfoType(4)]
        public Nullable<int> ErrorPaperProtectionCount { get; set; }

        /// <summary>
        /// Order 910 starts the rows after the summed error counts. This value stays in category
        /// Index1881 but is independent of ErrorTotalCount.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2646")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(910)]
        [InfoType(4)]
        public Nullable<int> EnergizationTime { get; set; }

        /// <summary>
        /// Upper and lower scan counts are two separate nullable values; nothing here combines
        /// them.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2647")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(911)]
        [InfoType(4)]
        public Nullable<int> PassbookUpperScanCount { get; set; }

        /// <summary>
        /// Paired with PassbookUpperScanCount at the next order value, so the two scan rows sit
        /// next to each other.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2648")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(912)]
        [InfoType(4)]
        public Nullable<int> PassbookLowerScanCount { get; set; }

        /// <summary>
        /// HeadPin1 through HeadPin24 are 24 separate nullable counts in category Index1881. Each
        /// has its own DisplayName key, and their orders fall between 913 and 935.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2649")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(913)]
        [InfoType(4)]
        public Nullable<int> HeadPin1 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2621")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(914)]
        [InfoType(4)]
        public Nullable<int> HeadPin2 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2622")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(914)]
        [InfoType(4)]
        public Nullable<int> HeadPin3 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2623")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(915)]
        [InfoType(4)]
        public Nullable<int> HeadPin4 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2624")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(916)]
        [InfoType(4)]
        public Nullable<int> HeadPin5 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2625")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(917)]
        [InfoType(4)]
        public Nullable<int> HeadPin6 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2626")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(918)]
        [InfoType(4)]
        public Nullable<int> HeadPin7 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2627")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(919)]
        [InfoType(4)]
        public Nullable<int> HeadPin8 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2628")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(920)]
        [InfoType(4)]
        public Nullable<int> HeadPin9 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2629")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(921)]
        [InfoType(4)]
        public Nullable<int> HeadPin10 { get; set; }

        /// <summary>
        /// The head-pin properties are independent fields. No member here totals them or checks
        /// them against each other.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2630")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(922)]
        [InfoType(4)]
        public Nullable<int> HeadPin11 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2631")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(923)]
        [InfoType(4)]
        public Nullable<int> HeadPin12 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2632")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(924)]
        [InfoType(4)]
        public Nullable<int> HeadPin13 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2633")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(925)]
        [InfoType(4)]
        public Nullable<int> HeadPin14 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2634")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(926)]
        [InfoType(4)]
        public Nullable<int> HeadPin15 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2635")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(927)]
        [InfoType(4)]
        public Nullable<int> HeadPin16 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2636")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(928)]
        [InfoType(4)]
        public Nullable<int> HeadPin17 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2637")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(929)]
        [InfoType(4)]
        public Nullable<int> HeadPin18 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2638")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(930)]
        [InfoType(4)]
        public Nullable<int> HeadPin19 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2639")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(931)]
        [InfoType(4)]
        public Nullable<int> HeadPin20 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2640")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(932)]
        [InfoType(4)]
        public Nullable<int> HeadPin21 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2641")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(933)]
        [InfoType(4)]
        public Nullable<int> HeadPin22 { get; set; }

        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2642")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(934)]
        [InfoType(4)]
        public Nullable<int> HeadPin23 { get; set; }

        /// <summary>
        /// At order 935, HeadPin24 is the last row of category Index1881 and closes the InfoType(4)
        /// block.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1881")]
        [DisplayName("Index2643")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(935)]
        [InfoType(4)]
        public Nullable<int> HeadPin24 { get; set; }

        #endregion

        #region プロダクションモード

        /// <summary>
        /// The InfoType(3) block uses its own categories, so its PropertyOrder values start again
        /// at 1. The grid orders rows by PropertyOrder within each category.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2418")]
        [DisplayName("Index2419")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(1)]
        [InfoType(3)]
        public Nullable<int> PaperFeedErrorCount { get; set; }

        /// <summary>
        /// Second of three error counts in category Index2418. None of them feeds ErrorTotalCount.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2418")]
        [DisplayName("Index2420")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(3)]
        public Nullable<int> MICRErrorCount { get; set; }

        /// <summary>
        /// Last row of category Index2418. It is held separately from PaperFeedErrorCount and
        /// MICRErrorCount, with no derived total for this group.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2418")]
        [DisplayName("Index2421")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(3)]
        [InfoType(3)]
        public Nullable<int> ServiceErrorCount { get; set; }

        /// <summary>
        /// Unlike every property above, this group in category Index2650 has no ReadOnly attribute;
        /// only the ReadOnlyTextEditor editor is declared on it.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2658")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(1)]
        [InfoType(3)]
        public Nullable<int> ResettableTotalPrintedCounter1 { get; set; }

        /// <summary>
        /// Second resettable printed counter, kept apart from counter 1. Nothing in this class
        /// resets either counter or relates one to the other.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2659")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(2)]
        [InfoType(3)]
        public Nullable<int> ResettableTotalPrintedCounter2 { get; set; }

        /// <summary>
        /// Millimetre total at order 3, placed between the two printed counters and the two
        /// resettable millimetre lengths.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2651")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(3)]
        [InfoType(3)]
        public Nullable<int> TotalPrintedLengthBymm { get; set; }

        /// <summary>
        /// Resettable millimetre lengths 1 and 2 are stored separately from the overall
        /// TotalPrintedLengthBymm, and no code here derives one from another.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2653")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(4)]
        [InfoType(3)]
        public Nullable<int> ResettableTotalPrintedLengthBymm1 { get; set; }

        /// <summary>
        /// Order 5 keeps this second resettable length directly after the first.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2655")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(5)]
        [InfoType(3)]
        public Nullable<int> ResettableTotalPrintedLengthBymm2 { get; set; }

        /// <summary>
        /// The inch total is an independent property: nothing in this class converts
        /// TotalPrintedLengthBymm into inches, so each must be set separately for the grid to show
        /// it.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2652")]
        [Xceed.Wpf.Toolkit.PropertyGrid.Attributes.PropertyOrder(6)]
        [InfoType(3)]
        public Nullable<int> TotalPrintedLengthByinch { get; set; }

        #endregion

    }
}
