using System;
using System.ComponentModel;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        #region Usage Count
        /// <summary>
        /// Number of prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2502")]
        [DisplayName("Index885")]
        [PropertyOrder(595)]
        [InfoType(3)]
        public int? UsageOPTInterfaceTotalPages { get; set; }

        /// <summary>
        /// Number of monochrome prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2502")]
        [DisplayName("Index887")]
        [PropertyOrder(596)]
        [InfoType(3)]
        public int? UsageOPTInterfaceMonoPages { get; set; }

        /// <summary>
        /// Number of color prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2502")]
        [DisplayName("Index886")]
        [PropertyOrder(597)]
        [InfoType(3)]
        public int? UsageOPTInterfaceColorPages { get; set; }
        #endregion


        #region UsageInfo information
        /// <summary>
        /// Number of prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2501")]
        [DisplayName("Index885")]
        [PropertyOrder(598)]
        [InfoType(3)]
        public int? UsageOTInterfaceTotalPages { get; set; }

        /// <summary>
        /// Number of monochrome prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2501")]
        [DisplayName("Index887")]
        [PropertyOrder(599)]
        [InfoType(3)]
        public int? UsageOTInterfaceMonoPages { get; set; }

        /// <summary>
        /// Number of color prints
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2501")]
        [DisplayName("Index886")]
        [PropertyOrder(600)]
        [InfoType(3)]
        public int? UsageOTInterfaceColorPages { get; set; }
        #endregion


        #region Life Count
        /// <summary>
        /// Standard Interface/C
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2670")]
        [DisplayName("C")]
        [PropertyOrder(600)]
        [InfoType(3)]
        public String UsageCLifeCountSTDInterface { get; set; }

        /// <summary>
        /// Standard Interface/M
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2670")]
        [DisplayName("M")]
        [PropertyOrder(601)]
        [InfoType(3)]
        public String UsageMLifeCountSTDInterface { get; set; }

        /// <summary>
        /// Standard Interface/Y
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2670")]
        [DisplayName("Y")]
        [PropertyOrder(602)]
        [InfoType(3)]
        public String UsageYLifeCountSTDInterface { get; set; }

        /// <summary>
        /// Standard Interface/K
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2670")]
        [DisplayName("K")]
        [PropertyOrder(603)]
        [InfoType(3)]
        public String UsageKLifeCountSTDInterface { get; set; }

        /// <summary>
        /// Extended Interface/C
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2671")]
        [DisplayName("C")]
        [PropertyOrder(604)]
        [InfoType(3)]
        public String UsageCLifeCountOPTInterface { get; set; }

        /// <summary>
        /// Extended Interface/M
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2671")]
        [DisplayName("M")]
        [PropertyOrder(605)]
        [InfoType(3)]
        public String UsageMLifeCountOPTInterface { get; set; }

        /// <summary>
        /// Extended Interface/Y
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2671")]
        [DisplayName("Y")]
        [PropertyOrder(606)]
        [InfoType(3)]
        public String UsageYLifeCountOPTInterface { get; set; }

        /// <summary>
        /// Extended Interface/K
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2671")]
        [DisplayName("K")]
        [PropertyOrder(607)]
        [InfoType(3)]
        public String UsageKLifeCountOPTInterface { get; set; }

        /// <summary>
        /// OCR Interface/C
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2672")]
        [DisplayName("C")]
        [PropertyOrder(608)]
        [InfoType(3)]
        public String UsageCLifeCountOTInterface { get; set; }

        /// <summary>
        /// OCR Interface/M
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2672")]
        [DisplayName("M")]
        [PropertyOrder(609)]
        [InfoType(3)]
        public String UsageMLifeCountOTInterface { get; set; }

        /// <summary>
        /// OCR Interface/Y
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2672")]
        [DisplayName("Y")]
        [PropertyOrder(610)]
        [InfoType(3)]
        public String UsageYLifeCountOTInterface { get; set; }

        /// <summary>
        /// OCR Interface/K
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2672")]
        [DisplayName("K")]
        [PropertyOrder(611)]
        [InfoType(3)]
        public String UsageKLifeCountOTInterface { get; set; }
        #endregion


        #region Scan Count
        /// <summary>
        /// Total number of scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1882")]
        [PropertyOrder(700)]
        [InfoType(3)]
        public int? TotalScanCount { get; set; }

        /// <summary>
        /// Total number of single color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1883")]
        [PropertyOrder(701)]
        [InfoType(3)]
        public int? TotalMonoScanCount { get; set; }

        /// <summary>
        /// Total number of color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1884")]
        [PropertyOrder(702)]
        [InfoType(3)]
        public int? TotalColorScanCount { get; set; }

        /// <summary>
        /// Total number of scans(single sided)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1885")]
        [PropertyOrder(703)]
        [InfoType(3)]
        public int? TotalSimplexScanCount { get; set; }

        /// <summary>
        /// Total number of scans (duplex)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1886")]
        [PropertyOrder(704)]
        [InfoType(3)]
        public int? TotalDuplexScanCount { get; set; }

        /// <summary>
        /// Total number of ADF feed roller cleanings
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1887")]
        [PropertyOrder(705)]
        [InfoType(3)]
        public String TotalScanRollerCount { get; set; }

        /// <summary>
        /// Total number of separation pad replacements
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2043")]
        [PropertyOrder(706)]
        [InfoType(3)]
        public String TotalSeparatedPadCount { get; set; }

        /// <summary>
        /// Total scans after feed roller replacement
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2558")]
        [PropertyOrder(707)]
        [InfoType(3)]
        public String TotalAfterChgFeedRollerScanCount { get; set; }

        /// <summary>
        /// Total scans after separation roller exchange
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2559")]
        [PropertyOrder(708)]
        [InfoType(3)]
        public String TotalAfterChgSeparateRollerScanCount { get; set; }

        /// <summary>
        /// Total scans after cleaning
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2557")]
        [PropertyOrder(709)]
        [InfoType(3)]
        public String TotalAfterCleanScanCount { get; set; }


        /// <summary>
        /// Total number of scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1971")]
        [PropertyOrder(710)]
        [InfoType(3)]
        public int? TotalScanPages { get; set; }

        /// <summary>
        /// Total number of single color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1972")]
        [PropertyOrder(711)]
        [InfoType(3)]
        public int? TotalMonoScanPages { get; set; }

        /// <summary>
        /// Total number of color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1973")]
        [PropertyOrder(712)]
        [InfoType(3)]
        public int? TotalColorScanPages { get; set; }

        /// <summary>
        /// Total number of scans(single sided)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1974")]
        [PropertyOrder(713)]
        [InfoType(3)]
        public int? TotalSimplexScanPages { get; set; }

        /// <summary>
        /// Total number of scans (duplex)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index1975")]
        [PropertyOrder(714)]
        [InfoType(3)]
        public int? TotalDuplexScanPages { get; set; }

        /// <summary>
        /// Total number of ADF feed roller cleanings
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2060")]
        [PropertyOrder(715)]
        [InfoType(3)]
        public String TotalScanRollerPages { get; set; }

        /// <summary>
        /// Total number of separation pad replacements
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index925")]
        [DisplayName("Index2075")]
        [PropertyOrder(716)]
        [InfoType(3)]
        public String TotalSeparatedPadPages { get; set; }

        #region Media counters
        /// <summary>
        /// Total number of sheets scanned from cut-form media
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2413")]
        [DisplayName("Index2415")]
        [PropertyOrder(1)]
        [InfoType(3)]
        public int? CutFormScanCount { get; set; }

        /// <summary>
        /// Total number of scanned ID card documents
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2413")]
        [DisplayName("Index2414")]
        [PropertyOrder(2)]
        [InfoType(3)]
        public int? CardScanCount { get; set; }

        /// <summary>
        /// Auto cutter count
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2413")]
        [DisplayName("Index2416")]
        [PropertyOrder(3)]
        [InfoType(3)]
        public int? AutoCutterCount { get; set; }

        /// <summary>
        /// Total thermal roll length
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2413")]
        [DisplayName("Index2417")]
        [PropertyOrder(4)]
        [InfoType(3)]
        public int? ThermalPaperFeedLength { get; set; }
        #endregion

        /// <summary>
        /// Total number of scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1882")]
        [PropertyOrder(620)]
        [InfoType(3)]
        public int? ADFTotalScanCount { get; set; }

        /// <summary>
        /// Total number of single color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1883")]
        [PropertyOrder(621)]
        [InfoType(3)]
        public int? ADFMonoScanCount { get; set; }

        /// <summary>
        /// Total number of color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1884")]
        [PropertyOrder(622)]
        [InfoType(3)]
        public int? ADFColorScanCount { get; set; }

        /// <summary>
        /// Total number of scans(single sided)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1885")]
        [PropertyOrder(623)]
        [InfoType(3)]
        public int? ADFSimplexScanCount { get; set; }

        /// <summary>
        /// Total number of scans (duplex)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1886")]
        [PropertyOrder(624)]
        [InfoType(3)]
        public int? ADFDuplexScanCount { get; set; }

        /// <summary>
        /// Total number of scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1971")]
        [PropertyOrder(625)]
        [InfoType(3)]
        public int? ADFTotalScanPages { get; set; }

        /// <summary>
        /// Total number of single color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1972")]
        [PropertyOrder(626)]
        [InfoType(3)]
        public int? ADFMonoScanPages { get; set; }

        /// <summary>
        /// Total number of color scans
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1973")]
        [PropertyOrder(627)]
        [InfoType(3)]
        public int? ADFColorScanPages { get; set; }

        /// <summary>
        /// Total number of scans(single sided)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1974")]
        [PropertyOrder(628)]
        [InfoType(3)]
        public int? ADFSimplexScanPages { get; set; }

        /// <summary>
        /// Total number of scans (duplex)
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [ReadOnly(true)]
        [Category("Index2024")]
        [DisplayName("Index1975")]
        [PropertyOrder(629)]
        [InfoType(3)]
        public int? ADFDuplexScanPages { get; set; }
        #endregion
    }
}
