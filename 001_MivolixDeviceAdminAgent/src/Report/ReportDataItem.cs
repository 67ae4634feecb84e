/*
 * Builds the per-report item lists, display titles and value lookups used to turn device records
 * and collected key/value data into report entries. The constructor sorts the format's collect
 * items into Items and ItemsAddStatus, then fills MibCultureNames with localized titles whose
 * suffix depends on the report condition and the item type. GetDeviceData resolves a value in
 * three steps: first from fixed Device fields, then from the collected data map, then a MAC
 * adjustment for USB devices. GetCollectInfoForCondition decides two flags once per device id and
 * stores them in two dictionaries, reading the collected list before the database, and then strips
 * the item names each set flag excludes. CorrectedInkValue scales a raw ink value and never
 * returns 0.
 */
using System;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.PCC;
using Mivolix.PCC.Network;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Per-report state built from one ManualReportParameter and ReportFormatContainer. The two
    /// flag dictionaries gain one entry for each device id passed to GetCollectInfoForCondition,
    /// and those entries persist for the life of the instance.
    /// </summary>
    public class ReportDataItem : ReportDataItemBase
    {
        #region インク残量適正値計算
        /// <summary>
        /// Maps a collect item code to a lowercase color or class word; IsInkItems and
        /// GetInkClassName only test and read it. Several codes share one value; for example, CIR,
        /// CIR1 and CIR2 all give cyan. The field is readonly, so the reference is fixed, but being
        /// public its entries can still be changed by callers.
        /// </summary>
        public readonly Dictionary<string, string> InkClassName = new Dictionary<string, string>()
        {
            { "BTR", "black" },
            { "CTR", "cyan" },
            { "MTR", "magenta" },
            { "YTR", "yellow" },
            { "BIR", "black" },
            { "CIR", "cyan" },
            { "CIR1", "cyan" },
            { "CIR2", "cyan" },
            { "CLIR", "glossoptimizer" },
            { "DYIR", "darkyellow" },
            { "GIR", "green" },
            { "LBIR", "lightblack" },
            { "LCIR", "lightcyan" },
            { "LCIR1", "lightcyan" },
            { "LCIR2", "lightcyan" },
            { "LLBIR", "lightlightblack" },
            { "LMIR", "lightmagenta" },
            { "LMIR1", "lightmagenta" },
            { "LMIR2", "lightmagenta" },
            { "LYIR", "lightyellow" },
            { "MBIR", "matteblack" },
            { "MBIR1", "matteblack" },
            { "MBIR2", "matteblack" },
            { "MIR", "magenta" },
            { "MIR1", "magenta" },
            { "MIR2", "magenta" },
            { "OIR", "orange" },
            { "OIR1", "orange" },
            { "OIR2", "orange" },
            { "PBIR", "photoblack" },
            { "PBIR1", "photoblack" },
            { "PBIR2", "photoblack" },
            { "RIR", "red" },
            { "VIR", "violet" },
            { "VIR1", "violet" },
            { "VIR2", "violet" },
            { "VLMIR", "vividlightmagenta" },
            { "VMIR", "vividmagenta" },
            { "WIR", "white" },
            { "YIR", "yellow" },
            { "YIR1", "yellow" },
            { "YIR2", "yellow" },
            { "BIR1", "black" },
            { "BIR2", "black" },
            { "WIR1", "white" },
            { "WIR2", "white" },
            { "MSIR", "metallicsilver" },
            { "BLIR", "blue" },
            { "OR", "black" },
            { "OCR", "cyan" },
            { "OMR", "magenta" },
            { "OYR", "yellow" },
            { "DUR", "black" },
            { "DUCR", "cyan" },
            { "DUMR", "magenta" },
            { "DUYR", "yellow" },
            { "WTBR", "black" },
            { "CLCR", "cleaning" },
            { "CLCR1", "cleaning" },
            { "CLCR2", "cleaning" },
            { "FUR", "black" },
            { "TBR", "black" },
            { "TUR", "black" },
            { "TUR2", "black" },
            { "MBR", "maintenancebox" },
            { "MB2R", "maintenancebox" },
            { "MB3R", "maintenancebox" },
            { "FRR1", "black" },
            { "FRR2", "black" },
            { "FRR3", "black" },
            { "FRR4", "black" },
            { "FRR5", "black" },
            { "MLBIR", "middlelightblack" },
            { "RAR", "black" },
            { "PTBR", "black" },
            { "HCFRR", "black" },
            { "ADFRR", "black" },
            { "FPIR", "fluorescentpink" },
            { "FPIR1", "fluorescentpink" },
            { "FPIR2", "fluorescentpink" },
            { "FYIR", "fluorescentyellow" },
            { "FYIR1", "fluorescentyellow" },
            { "FYIR2", "fluorescentyellow" },
            { "DBLIR", "violet" },
            { "HDBIR", "black" },
            { "HDBIR1", "black" },
            { "HDBIR2", "black" },
            { "MLIR", "cleaning" },
            { "MLIR1", "cleaning" },
            { "MLIR2", "cleaning" },
            { "OPIR", "cleaning" },
            { "OPIR1", "cleaning" },
            { "OPIR2", "cleaning" },
        };

        /// <summary>
        /// CorrectedInkValue divides by DivisionValue and then multiplies by MultiplicationValue,
        /// so a raw value is scaled by 0.13 overall; for example, 100 becomes 13.
        /// </summary>
        private readonly double DivisionValue = 10;
        private readonly double MultiplicationValue = 1.3;
        /// <summary>
        /// CorrectedInkValue returns this whenever the rounded result is 0, so its result is never
        /// 0.
        /// </summary>
        private readonly int DefaultValue = 1;

        //集計範囲内に含まれる機種によってグラフ上限値を制御したいが、
        //集計範囲の単表は、T.B.D機器のインク補正係数があるため
        //LFPかどうかの情報を機番別で保持し、
        //集計範囲の集計を行う時点でLFPかどうか判別する。
        //インク補正係数(Graph Info)は、出力時点で情報判断する
        private Dictionary<long, bool> m_IsLFPDict = new Dictionary<long, bool>();
        /// <summary>
        /// Per device id, whether MivolixInkRemainingDisplayProperty.IsHideInkRemain returned true
        /// for the IRDISP value. SetCondition guarantees an entry, false by default, for every id
        /// it has seen, and GetCollectInfoForHideInkRemain is applied when the entry is true.
        /// </summary>
        private Dictionary<long, bool> m_IsHideInkRemainDict = new Dictionary<long, bool>();
        #endregion

        #region 集計値条件TotalCountInfokeys
        /// <summary>
        /// Static set of cumulative counter keys shared by all instances. IsTotalCountItems tests
        /// names against it directly, while the SupplyUsage title logic tests an item name with
        /// "_TOTAL" appended; for example, "BIC" qualifies because "BIC_TOTAL" is listed.
        /// </summary>
        private static HashSet<string> TotalCountInfoKeys = new HashSet<string>()
        {
            "TPP_TOTAL",
            "MPP_TOTAL",
            "CPP_TOTAL",
            "STP_TOTAL",
            "DTP_TOTAL",
            "SMPP_TOTAL",
            "SCPP_TOTAL",
            "DMPP_TOTAL",
            "DCPP_TOTAL",
            "TPAREA_TOTAL",
            "TPLEN_TOTAL",
            "TPL_TOTAL",
            "A3LPP_TOTAL",
            "A3LM_TOTAL",
            "A3LC_TOTAL",
            "A3LS_TOTAL",
            "A3LSC_TOTAL",
            "A3LSM_TOTAL",
            "A3LD_TOTAL",
            "A3LDC_TOTAL",
            "A3LDM_TOTAL",
            "A4LPP_TOTAL",
            "A4LM_TOTAL",
            "A4LC_TOTAL",
            "A4LS_TOTAL",
            "A4LSC_TOTAL",
            "A4LSM_TOTAL",
            "A4LD_TOTAL",
            "A4LDC_TOTAL",
            "A4LDM_TOTAL",
            "A5PP_TOTAL",
            "A5M_TOTAL",
            "A5C_TOTAL",
            "A5S_TOTAL",
            "A5SC_TOTAL",
            "A5SM_TOTAL",
            "A5D_TOTAL",
            "A5DC_TOTAL",
            "A5DM_TOTAL",
            "A6HPP_TOTAL",
            "A6HM_TOTAL",
            "A6HC_TOTAL",
            "A6HS_TOTAL",
            "A6HSC_TOTAL",
            "A6HSM_TOTAL",
            "A6HD_TOTAL",
            "A6HDC_TOTAL",
            "A6HDM_TOTAL",
            "B4LPP_TOTAL",
            "B4LM_TOTAL",
            "B4LC_TOTAL",
            "B4LS_TOTAL",
            "B4LSC_TOTAL",
            "B4LSM_TOTAL",
            "B4LD_TOTAL",
            "B4LDC_TOTAL",
            "B4LDM_TOTAL",
            "B5PP_TOTAL",
            "B5M_TOTAL",
            "B5C_TOTAL",
            "B5S_TOTAL",
            "B5SC_TOTAL",
            "B5SM_TOTAL",
            "B5D_TOTAL",
            "B5DC_TOTAL",
            "B5DM_TOTAL",
            "OTPP_TOTAL",
            "OTM_TOTAL",
            "OTC_TOTAL",
            "OTS_TOTAL",
            "OTSC_TOTAL",
            "OTSM_TOTAL",
            "OTD_TOTAL",
            "OTDC_TOTAL",
            "OTDM_TOTAL",
            "FPC_PRT_TPP_TOTAL",
            "FPC_PRT_MPP_TOTAL",
            "FPC_PRT_CPP_TOTAL",
            "FPC_CPY_TPP_TOTAL",
            "FPC_CPY_MPP_TOTAL",
            "FPC_CPY_CPP_TOTAL",
            "FPC_FAX_TPP_TOTAL",
            "FPC_FAX_MPP_TOTAL",
            "FPC_FAX_CPP_TOTAL",
            "FPC_OT_TPP_TOTAL",
            "FPC_OT_MPP_TOTAL",
            "FPC_OT_CPP_TOTAL",
            "IFC_STD_TPP_TOTAL",
            "IFC_STD_MPP_TOTAL",
            "IFC_STD_CPP_TOTAL",
            "IFC_OPT_TPP_TOTAL",
            "IFC_OPT_MPP_TOTAL",
            "IFC_OPT_CPP_TOTAL",
            "IFC_OT_TPP_TOTAL",
            "IFC_OT_MPP_TOTAL",
            "IFC_OT_CPP_TOTAL",
            "IFU_12_0_TOTAL",
            "IFU_12_1_TOTAL",
            "IFU_12_2_TOTAL",
            "IFU_12_3_TOTAL",
            "IFU_11_0_TOTAL",
            "IFU_11_1_TOTAL",
            "IFU_11_2_TOTAL",
            "IFU_11_3_TOTAL",
            "IFU_99_0_TOTAL",
            "IFU_99_1_TOTAL",
            "IFU_99_2_TOTAL",
            "IFU_99_3_TOTAL",
            "SCNINPUT_TSS_TOTAL",
            "SCNINPUT_TSP_TOTAL",
            "SCNINPUT_CSS_TOTAL",
            "SCNINPUT_MSS_TOTAL",
            "SCNINPUT_DSS_TOTAL",
            "SCNINPUT_SSS_TOTAL",
            "SCNINPUT_CSP_TOTAL",
            "SCNINPUT_MSP_TOTAL",
            "SCNINPUT_DSP_TOTAL",
            "SCNINPUT_SSP_TOTAL",
            "SCNINPUT_ADF_TSS_TOTAL",
            "SCNINPUT_ADF_CSS_TOTAL",
            "SCNINPUT_ADF_MSS_TOTAL",
            "SCNINPUT_ADF_DSS_TOTAL",
            "SCNINPUT_ADF_SSS_TOTAL",
            "SCNINPUT_ADF_TSP_TOTAL",
            "SCNINPUT_ADF_CSP_TOTAL",
            "SCNINPUT_ADF_MSP_TOTAL",
            "SCNINPUT_ADF_DSP_TOTAL",
            "SCNINPUT_ADF_SSP_TOTAL",
            "SCNINPUT_FB_TSS_TOTAL",
            "SCNINPUT_FB_CSS_TOTAL",
            "SCNINPUT_FB_MSS_TOTAL",
            "SCNINPUT_FB_TSP_TOTAL",
            "SCNINPUT_FB_CSP_TOTAL",
            "SCNINPUT_FB_MSP_TOTAL",
            "SCNINPUT_SF_TSS_TOTAL",
            "SCNINPUT_SF_CSS_TOTAL",
            "SCNINPUT_SF_MSS_TOTAL",
            "SCNINPUT_SF_TSP_TOTAL",
            "SCNINPUT_SF_CSP_TOTAL",
            "SCNINPUT_SF_MSP_TOTAL",
            "CHECKSC_TOTAL",
            "CARDSC_TOTAL",
            "ACRC_TOTAL",
            "THFL_TOTAL",
            "BTC_TOTAL",
            "CTC_TOTAL",
            "MTC_TOTAL",
            "YTC_TOTAL",
            "BIC_TOTAL",
            "BIC1_TOTAL",
            "BIC2_TOTAL",
            "CIC_TOTAL",
            "CIC1_TOTAL",
            "CIC2_TOTAL",
            "MIC_TOTAL",
            "MIC1_TOTAL",
            "MIC2_TOTAL",
            "YIC_TOTAL",
            "YIC1_TOTAL",
            "YIC2_TOTAL",
            "OIC_TOTAL",
            "OIC1_TOTAL",
            "OIC2_TOTAL",
            "GIC_TOTAL",
            "WIC_TOTAL",
            "WIC1_TOTAL",
            "WIC2_TOTAL",
            "RIC_TOTAL",
            "VIC_TOTAL",
            "VIC1_TOTAL",
            "VIC2_TOTAL",
            "CLIC_TOTAL",
            "MSIC_TOTAL",
            "LCIC_TOTAL",
            "LCIC1_TOTAL",
            "LCIC2_TOTAL",
            "LMIC_TOTAL",
            "LMIC1_TOTAL",
            "LMIC2_TOTAL",
            "LBIC_TOTAL",
            "DGRYIC_TOTAL",
            "LLBIC_TOTAL",
            "LGRYIC_TOTAL",
            "GRYIC_TOTAL",
            "MLBIC_TOTAL",
            "MBIC_TOTAL",
            "MBIC1_TOTAL",
            "MBIC2_TOTAL",
            "PBIC_TOTAL",
            "PBIC1_TOTAL",
            "PBIC2_TOTAL",
            "VMIC_TOTAL",
            "VLMIC_TOTAL",
            "BLIC_TOTAL",
            "MBC_TOTAL",
            "MB2C_TOTAL",
            "MB3C_TOTAL",
            "FPIC_TOTAL",
            "FPIC1_TOTAL",
            "FPIC2_TOTAL",
            "FYIC_TOTAL",
            "FYIC1_TOTAL",
            "FYIC2_TOTAL",
            "DBLIC_TOTAL",
            "HDBIC_TOTAL",
            "HDBIC1_TOTAL",
            "HDBIC2_TOTAL",
        };
        #endregion

        /// <summary>
        /// Localized label for the report period's total, set once in the constructor; it is empty
        /// for a period kind that GetRateTotalName does not handle.
        /// </summary>
        public string RateTotalName;

        /// <summary>
        /// Maps a collect item code to its display title. SetCollectItemLocalize fills it and
        /// RemoveSpecificKeyInfo trims it. Entries are added with Add, so a code already present
        /// throws ArgumentException.
        /// </summary>
        public Dictionary<string, string> MibCultureNames;

        public Dictionary<string, List<GroupMember>> GroupMembersRepository;

        public Dictionary<string, List<Device>> DevicesRepository;

        public Dictionary<string, List<DataCollectInfo>> AccessryCollectItemsRepository;

        /// <summary>
        /// Two-level map from a string key, then a long key, to collected entries; within this
        /// class it is only allocated.
        /// </summary>
        public Dictionary<string, Dictionary<long, List<DataCollectInfo>>> CollectItemsRepository;

        /// <summary>
        /// Every collect item of the format, ordered through OrderOrThenBy by ItemType and then
        /// DisplayOrder, whatever the type value.
        /// </summary>
        public List<ReportCollectItem> Items;

        /// <summary>
        /// Items of ItemType 1, then the optional "ST" status item, then items of ItemType 2; items
        /// of any other type are not included.
        /// </summary>
        public List<ReportCollectItem> ItemsAddStatus;

        public List<string> DateRange;

        public Dictionary<string, List<string>> TimeRange;

        public List<string> GroupNames;

        public HashSet<string> SummaryItems;

        /// <summary>
        /// bLastDayOfMonth is passed only to the base constructor. The title lookups below use
        /// PaperSizeDescription and IsMetric, which this class reads but does not declare.
        /// </summary>
        public ReportDataItem(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
            : base(reportParam, formatContainer, bLastDayOfMonth)
        {
            // Every collection is allocated before SetCollectItemLocalize runs at the end, because
            // that method adds to Items, ItemsAddStatus, SummaryItems and MibCultureNames and
            // would fail on null fields.
            MibCultureNames = new Dictionary<string, string>();
            DevicesRepository = new Dictionary<string, List<Device>>();
            GroupMembersRepository = new Dictionary<string, List<GroupMember>>();
            AccessryCollectItemsRepository = new Dictionary<string, List<DataCollectInfo>>();
            CollectItemsRepository = new Dictionary<string, Dictionary<long, List<DataCollectInfo>>>();
            Items = new List<ReportCollectItem>();
            ItemsAddStatus = new List<ReportCollectItem>();
            DateRange = new List<string>();
            GroupNames = new List<string>();
            SummaryItems = new HashSet<string>();
            this.TimeRange = new Dictionary<string, List<string>>();
            SetCollectItemLocalize(formatContainer);
            // reportParam.ReportPeriod selects the total label; for example, Weekly looks up the
            // "WeeklyTotal" resource.
            RateTotalName = GetRateTotalName(reportParam.ReportPeriod);
        }

        /// <summary>
        /// Called from the constructor. It appends rather than replaces, so a second call would
        /// duplicate list entries and throw on the first repeated MibCultureNames key.
        /// </summary>
        public void SetCollectItemLocalize(ReportFormatContainer reportContainer)
        {
            // Items receives every entry regardless of ItemType, while the two later loops pick
            // only types 1 and 2 for ItemsAddStatus.
            foreach (ReportCollectItem reportItem in reportContainer.ReportCollectItemList.OrderOrThenBy(a => a.ItemType).OrderOrThenBy(a => a.DisplayOrder))
            {
                Items.Add(reportItem);
            }

            foreach (ReportCollectItem reportItem in reportContainer.ReportCollectItemList.FindAll(a => a.ItemType == 1).OrderOrThenBy(a => a.DisplayOrder))
            {
                ItemsAddStatus.Add(reportItem);
            }

            // When the configuration enables device status reporting, a synthetic "ST" item of
            // type 1 is placed between the type 1 and type 2 items of ItemsAddStatus. It is not
            // added to Items, so loops over Items never see it.
            if (ConfigurationUtility.GetDeviceStatusReport())
            {
                ReportCollectItem deviceState = new ReportCollectItem() 
                { 
                    ItemType = 1,
                    CollectItem = "ST"
                };

                ItemsAddStatus.Add(deviceState);
                // The status item's title is registered here because the loop over
                // ReportCollectItemList below never visits this synthetic item.
                this.MibCultureNames.Add("ST", ReportConverter.GetReportTitle("ST", null, this.PaperSizeDescription, this.IsMetric));
            }

            foreach (ReportCollectItem reportItem in reportContainer.ReportCollectItemList.FindAll(a => a.ItemType == 2).OrderOrThenBy(a => a.DisplayOrder))
            {
                ItemsAddStatus.Add(reportItem);
            }

            // Only ItemType 2 codes go into SummaryItems, which IsTotalizationItems checks; a code
            // listed twice collapses to one entry in the HashSet.
            foreach (ReportCollectItem Item in this.Items.FindAll(x => x.ItemType == 2))
            {
                SummaryItems.Add(Item.CollectItem);
            }

            // The format's numeric ReportCondition is cast to DataCollectKind. Any value other
            // than DeviceUsage, HourlyPeakUsage and SupplyUsage falls to the last branch, where
            // every item gets its bare title.
            DataCollectKind reportCondition = (DataCollectKind)reportContainer.ReportFormat.ReportCondition;

            foreach (ReportCollectItem reportItem in reportContainer.ReportCollectItemList)
            {
                // For usage reports, type 2 items get a label in parentheses: cumulative "_TOTAL"
                // codes get the ALL_TIME label and every other type 2 code gets the ReportPeriod
                // label. Items of other types get the bare title.
                if (reportCondition == DataCollectKind.DeviceUsage ||
                    reportCondition == DataCollectKind.HourlyPeakUsage)
                {
                    if (reportItem.ItemType == 2)
                    {
                        if (reportItem.CollectItem.Contains("_TOTAL"))
                        {
                            string title = ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric);
                            // If GetReportTitle returns the code itself, the lookup is retried
                            // with "_TOTAL" removed. For example, if "BIC_TOTAL" comes back
                            // unchanged, the title of "BIC" is used, and " (" + ALL_TIME text +
                            // ")" is appended after this line. Replace removes every occurrence of
                            // "_TOTAL", not only a trailing one.
                            title = title == reportItem.CollectItem ? ReportConverter.GetReportTitle(reportItem.CollectItem.Replace("_TOTAL", ""), null, this.PaperSizeDescription, this.IsMetric) : title;
                            this.MibCultureNames.Add(reportItem.CollectItem, title + " (" + GlobalResources.GetString("ALL_TIME")  + ")");
                        }
                        else
                        {
                            this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric) + " (" + GlobalResources.GetString("ReportPeriod")  + ")");
                        }
                    }
                    else
                    {
                        this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric));
                    }
                }
                else if (reportCondition == DataCollectKind.SupplyUsage)
                {
                    // Supply reports differ from usage reports only for type 2 codes without
                    // "_TOTAL". For those, the ReportPeriod suffix is added only if the code plus
                    // "_TOTAL" is in TotalCountInfoKeys; otherwise the bare title is used.
                    if (reportItem.ItemType == 2)
                    {
                        if (reportItem.CollectItem.Contains("_TOTAL"))
                        {
                            string title = ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric);
                            title = title == reportItem.CollectItem ? ReportConverter.GetReportTitle(reportItem.CollectItem.Replace("_TOTAL", ""), null, this.PaperSizeDescription, this.IsMetric) : title;
                            this.MibCultureNames.Add(reportItem.CollectItem, title + " (" + GlobalResources.GetString("ALL_TIME") + ")");
                        }
                        //間欠集計値のみPeriodを記載する。
                        else if (TotalCountInfoKeys.Contains(reportItem.CollectItem + "_TOTAL"))
                        {
                            // For example, "CIC" gets the period suffix because "CIC_TOTAL" is
                            // listed, while "CIR" does not, since "CIR_TOTAL" is absent.
                            this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric) + " (" + GlobalResources.GetString("ReportPeriod") + ")");
                        }
                        else
                        {
                            this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric));
                        }
                    }
                    else
                    {
                        this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric));
                    }
                }
                else
                {
                    this.MibCultureNames.Add(reportItem.CollectItem, ReportConverter.GetReportTitle(reportItem.CollectItem, null, this.PaperSizeDescription, this.IsMetric));
                }
            }
        }

        /// <summary>
        /// Returns a value read directly from Device fields for fixed codes. SWV, DNS, OPM and any
        /// code not in the switch give an empty string, which tells the other overload to look in
        /// the collected data.
        /// </summary>
        public DataCollectInfo GetDeviceData(string itemName, Device device)
        {
            string itemVal = "";
            switch (itemName)
            {
                case "MF":  itemVal = device.Manufacturer;   break;
                case "DES": itemVal = device.Modelname;      break;
                // The address text is passed through GlobalResources.GetString, so the displayed
                // value is whatever that lookup returns for the address string.
                case "IP":  itemVal = GlobalResources.GetString(device.Ip);             break;
                case "MAC": 
                    {
                        // A MAC containing "MIVOLIX" is shown blank.
                        if (!device.Mac.Contains("MIVOLIX"))
                        {
                            itemVal = device.Mac;
                        }
                        else
                        {
                            // An empty value here lets the other overload fall back to a collected
                            // "MAC" entry, if one exists.
                            itemVal = string.Empty;
                        }
                        break;
                    }
                case "SN":  itemVal = device.Sn;                    break;
                case "SWV": itemVal = string.Empty;                 break;
                case "Department": itemVal = device.Userinput1;    break;
                case "Office": itemVal = device.Userinput2;          break;
                case "Contact": itemVal = device.Userinput3;        break;
                case "Contact2": itemVal = device.Userinput4;       break;
                // Connection method text: the "USB" resource when USBDeviceUtility classifies the
                // device as USB, otherwise the "Network" resource.
                case "CMD": itemVal = USBDeviceUtility.IsUsbDevice(device) ? GlobalResources.GetString("USB") : GlobalResources.GetString("Network"); break;
                case "DNS": itemVal = string.Empty;                 break;
                case "OPM": itemVal = string.Empty;                 break;
            }

            DataCollectInfo dataInfo = new DataCollectInfo()
            {
                DeviceId = device.Id,
                ItemName = itemName,
                ItemValue = itemVal
            };
            return dataInfo;
        }

        /// <summary>
        /// Resolution order is Device fields first, collected data second and the USB MAC
        /// adjustment last. The collected value is used only when the first step gave null or
        /// empty, so a non-empty device field always wins.
        /// </summary>
        public DataCollectInfo GetDeviceData(ReportCollectItem reportCollectItem, DeviceCollectDataContainer deviceCollectData)
        {
            DataCollectInfo dataInfo = GetDeviceData(reportCollectItem.CollectItem, deviceCollectData.Device);

            if (string.IsNullOrEmpty(dataInfo.ItemValue))
            {
                //非特殊色情報の対応データキーがあれば検査
                string collectDataKey = 
                    (deviceCollectData.CollectData.ContainsKey(reportCollectItem.CollectItem))
                    //通常キー
                    ? reportCollectItem.CollectItem
                    //変換キー
                    : ReportConverter.ToSpecialColorItemName(reportCollectItem.CollectItem);

                // If neither the plain code nor its special-color form is a key, dataInfo keeps
                // the empty value from the first step. For example, for "OPM" with
                // CollectData["OPM"] = "2", the value becomes the Enable text.
                if (deviceCollectData.CollectData.ContainsKey(collectDataKey))
                {
                    dataInfo = new DataCollectInfo()
                    {
                        DeviceId = deviceCollectData.Device.Id,
                        ItemName = reportCollectItem.CollectItem,
                        ItemValue = deviceCollectData.CollectData[collectDataKey]
                    };

                    dataInfo.ItemValue = ConvertItemValue(dataInfo.ItemName, dataInfo.ItemValue);
                }
            }

            // This runs after the collected-data lookup, so for a USB device the MAC from either
            // source is replaced by ConvertForUSBDevice's result.
            if (USBDeviceUtility.IsUsbDevice(deviceCollectData.Device))
            {
                dataInfo = ConvertForUSBDevice(dataInfo, deviceCollectData.Device);
            }
            return dataInfo;
        }

        /// <summary>
        /// Only OPM values are translated: "0" becomes empty, "1" the Disable text and "2" the
        /// Enable text. Any other OPM value, and every other item's value, is returned unchanged.
        /// </summary>
        public string ConvertItemValue(string itemName, string itemValue)
        {
            string value = itemValue;
            if (itemName == "OPM")
            {
                switch (itemValue)
                {
                    case "0": value = string.Empty; break; //Unknown
                    case "1": value = GlobalResources.GetString("Disable"); break;     //Off
                    case "2": value = GlobalResources.GetString("Enable"); break;      //On
                }
            }
            return value;
        }

        /// <summary>
        /// True for the ItemType 2 codes gathered in SummaryItems, minus any that
        /// RemoveSpecificKeyInfo has removed.
        /// </summary>
        public bool IsTotalizationItems(ReportCollectItem item)
        {
            return SummaryItems.Contains(item.CollectItem);
        }

        /// <summary>
        /// Tests membership in the InkClassName keys; codes such as "BIC" are not keys, so the
        /// result is false for them.
        /// </summary>
        public bool IsInkItems(ReportCollectItem item)
        {
            return InkClassName.ContainsKey(item.CollectItem);
        }

        public bool IsTotalCountItems(ReportCollectItem item)
        {
            return TotalCountInfoKeys.Contains(item.CollectItem);
        }

        /// <summary>
        /// Returns null, not an empty string, for a code missing from InkClassName, so callers must
        /// check before using the result.
        /// </summary>
        public string GetInkClassName(ReportCollectItem item)
        {
            if (InkClassName.ContainsKey(item.CollectItem))
            {
                return InkClassName[item.CollectItem];
            }
            return null;
        }

        /// <summary>
        /// インク補正方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int CorrectedInkValue(string value)
        {
            double dblValue = 0;
            // Text that fails to parse leaves dblValue at 0, so the result ends at DefaultValue.
            double.TryParse(value, out dblValue);
            // Math.Round with 0 digits rounds halves to even. For example, "50" gives 50 / 10 *
            // 1.3 = 6.5, which rounds to 6, and "80" gives 10.4, which rounds to 10.
            int retValue = (int)System.Math.Round(dblValue / DivisionValue * MultiplicationValue, 0);
            // Any result that rounds to 0 becomes 1; this covers inputs from roughly -3.8 to 3.8
            // as well as unparsable text.
            retValue = (retValue == 0) ? DefaultValue : retValue;
            return retValue;
        }

        /// <summary>
        /// Maps the period kind to a localized total label; kinds not listed return an empty
        /// string.
        /// </summary>
        private string GetRateTotalName(ReportPeriodKind reportPeriodKey)
        {
            switch (reportPeriodKey)
            {
                case ReportPeriodKind.Daily:
                    return GlobalResources.GetString("DailyTotal");
                case ReportPeriodKind.Weekly:
                    return GlobalResources.GetString("WeeklyTotal");
                case ReportPeriodKind.Monthly:
                    return GlobalResources.GetString("MonthlyTotal");
                case ReportPeriodKind.Quarterly:
                    return GlobalResources.GetString("QuarterlyTotal");
                case ReportPeriodKind.Yearly:
                    return GlobalResources.GetString("YearlyTotal");
                case ReportPeriodKind.Every2Week:
                    return GlobalResources.GetString("Every2WeeklyTotal");
                default:
                    return "";
            }
        }

        /// <summary>
        /// 用紙名称からカウンタ単位を取得する
        /// </summary>
        /// <param name="itemName">項目名</param>
        /// <param name="itemValue">項目値</param>
        /// <returns></returns>
        public string GetPageCountValue(string itemName, string itemValue)
        {
            // Passes both arguments through unchanged to ReportConverter.GetPageCountValue.
            return ReportConverter.GetPageCountValue(itemName, itemValue);
        }

        /// <summary>
        /// デバイスデータからレポートに出力不要な情報を削除
        /// </summary>
        /// <param name="dataCollectInfoList"></param>
        /// <returns></returns>
        public List<DataCollectInfo> GetCollectInfoForCondition(long deviceId, List<DataCollectInfo> dataCollectInfoList)
        {
            // Starts as the caller's list and is replaced by a new filtered list only when a flag
            // is set, so with both flags false the caller gets its own list instance back.
            List<DataCollectInfo> newCollectInfo = dataCollectInfoList;

            bool isLFP = false;             //LFP機種かどうか
            bool isHideInkRemain = false;   //インクカートリッジ、メンテナンスボックスは非表示

            //デバイス情報からの条件取得、DBからの条件取得を実行
            this.SetCondition(deviceId, dataCollectInfoList);

            // After SetCondition, both dictionaries hold an entry for deviceId, so these lookups
            // find one; the false initial values above apply only if no entry exists.
            if (m_IsLFPDict.ContainsKey(deviceId))
            {
                isLFP = m_IsLFPDict[deviceId];
            }

            if (m_IsHideInkRemainDict.ContainsKey(deviceId))
            {
                isHideInkRemain = m_IsHideInkRemainDict[deviceId];
            }

            //条件に応じた新しいリストの作成
            if (isLFP)
            {
                // Both filters may apply, and the ink-remaining filter then runs on the already
                // reduced list. The two name sets share no names, so the order does not change the
                // result.
                newCollectInfo = GetCollectInfoForLFP(newCollectInfo);
            }

            if (isHideInkRemain)
            {
                newCollectInfo = GetCollectInfoForHideInkRemain(newCollectInfo);
            }

            return newCollectInfo;
        }

        /// <summary>
        /// レポートに出力しない情報を、Itemsから削除
        /// </summary>
        public void RemoveSpecificKeyInfo()
        {
            // Walks backwards so that RemoveAt does not shift the items not yet visited; a forward
            // loop would skip the element after each removal.
            for (int  index = (Items.Count - 1); 0 <=index ; index--)
            {
                string removeItem = Items[index].CollectItem;

                // MMXFD and IRDISP are the codes the condition methods read; here they are removed
                // from every display structure. ItemsAddStatus holds the same instances taken from
                // the format list, so Remove finds them there.
                if (removeItem == "MMXFD" || removeItem == "IRDISP")
                {
                    MibCultureNames.Remove(Items[index].CollectItem);
                    SummaryItems.Remove(Items[index].CollectItem);
                    ItemsAddStatus.Remove(Items[index]);
                    Items.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// 不要な項目が入ったCollectInfoから、LFP用のCollectInfoを返す
        /// </summary>
        /// <param name="dataCollectInfoList">Itemから取得したCollectInfo</param>
        /// <returns>LFP用のCollectInfo</returns>
        private List<DataCollectInfo> GetCollectInfoForLFP(List<DataCollectInfo> dataCollectInfoList)
        {
            // Builds a new list holding every entry except the listed names, keeping the input
            // order. The case labels group those names as the IC codes, their _TOTAL counters, and
            // MBC, MB2C and MB3C.
            List<DataCollectInfo> retInfoList = new List<DataCollectInfo>();

            foreach (DataCollectInfo collectInfo in dataCollectInfoList)
            {
                switch (collectInfo.ItemName)
                {
                    case "BIC":
                    case "BIC1":
                    case "BIC2":
                    case "CIC":
                    case "CIC1":
                    case "CIC2":
                    case "MIC":
                    case "MIC1":
                    case "MIC2":
                    case "YIC":
                    case "YIC1":
                    case "YIC2":
                    case "OIC":
                    case "OIC1":
                    case "OIC2":
                    case "GIC":
                    case "WIC":
                    case "WIC1":
                    case "WIC2":
                    case "RIC":
                    case "VIC":
                    case "VIC1":
                    case "VIC2":
                    case "CLIC":
                    case "MSIC":
                    case "LCIC":
                    case "LCIC1":
                    case "LCIC2":
                    case "LMIC":
                    case "LMIC1":
                    case "LMIC2":
                    case "LBIC":
                    case "DGRYIC":
                    case "LLBIC":
                    case "LGRYIC":
                    case "GRYIC":
                    case "MLBIC":
                    case "MBIC":
                    case "MBIC1":
                    case "MBIC2":
                    case "PBIC":
                    case "PBIC1":
                    case "PBIC2":
                    case "VMIC":
                    case "VLMIC":
                    case "BLIC":
                    case "DYIC":
                    case "LYIC":
                    case "MBC":
                    case "MB2C":
                    case "MB3C":
                    case "FPIC":
                    case "FPIC1":
                    case "FPIC2":
                    case "FYIC":
                    case "FYIC1":
                    case "FYIC2":
                    case "DBLIC":
                    case "HDBIC":
                    case "HDBIC1":
                    case "HDBIC2":
                    case "BIC_TOTAL":      //インクチャージ回数：BIC
                    case "BIC1_TOTAL":      //インクチャージ回数：BIC1
                    case "BIC2_TOTAL":      //インクチャージ回数：BIC2
                    case "CIC_TOTAL":      //インクチャージ回数：CIC
                    case "CIC1_TOTAL":      //インクチャージ回数：CIC1
                    case "CIC2_TOTAL":      //インクチャージ回数：CIC2
                    case "MIC_TOTAL":      //インクチャージ回数：MIC
                    case "MIC1_TOTAL":      //インクチャージ回数：MIC1
                    case "MIC2_TOTAL":      //インクチャージ回数：MIC2
                    case "YIC_TOTAL":      //インクチャージ回数：YIC
                    case "YIC1_TOTAL":      //インクチャージ回数：YIC1
                    case "YIC2_TOTAL":      //インクチャージ回数：YIC2
                    case "OIC_TOTAL":      //インクチャージ回数：OIC
                    case "OIC1_TOTAL":      //インクチャージ回数：OIC1
                    case "OIC2_TOTAL":      //インクチャージ回数：OIC2
                    case "GIC_TOTAL":      //インクチャージ回数：GIC
                    case "WIC_TOTAL":      //インクチャージ回数：WIC
                    case "WIC1_TOTAL":      //インクチャージ回数：WIC1
                    case "WIC2_TOTAL":      //インクチャージ回数：WIC2
                    case "RIC_TOTAL":      //インクチャージ回数：RIC
                    case "VIC_TOTAL":      //インクチャージ回数：VIC
                    case "VIC1_TOTAL":      //インクチャージ回数：VIC1
                    case "VIC2_TOTAL":      //インクチャージ回数：VIC2
                    case "CLIC_TOTAL":      //インクチャージ回数：CLIC
                    case "MSIC_TOTAL":      //インクチャージ回数：MSIC
                    case "LCIC_TOTAL":      //インクチャージ回数：LCIC
                    case "LCIC1_TOTAL":      //インクチャージ回数：LCIC1
                    case "LCIC2_TOTAL":      //インクチャージ回数：LCIC2
                    case "LMIC_TOTAL":      //インクチャージ回数：LMIC
                    case "LMIC1_TOTAL":      //インクチャージ回数：LMIC1
                    case "LMIC2_TOTAL":      //インクチャージ回数：LMIC2
                    case "LBIC_TOTAL":      //インクチャージ回数：LBIC
                    case "DGRYIC_TOTAL":      //インクチャージ回数：DGRYIC
                    case "LLBIC_TOTAL":      //インクチャージ回数：LLBIC
                    case "LGRYIC_TOTAL":      //インクチャージ回数：LGRYIC
                    case "GRYIC_TOTAL":      //インクチャージ回数：GRYIC
                    case "MLBIC_TOTAL":      //インクチャージ回数：MLBIC
                    case "MBIC_TOTAL":      //インクチャージ回数：MBIC
                    case "MBIC1_TOTAL":      //インクチャージ回数：MBIC1
                    case "MBIC2_TOTAL":      //インクチャージ回数：MBIC2
                    case "PBIC_TOTAL":      //インクチャージ回数：PBIC
                    case "PBIC1_TOTAL":      //インクチャージ回数：PBIC1
                    case "PBIC2_TOTAL":      //インクチャージ回数：PBIC2
                    case "VMIC_TOTAL":      //インクチャージ回数：VMIC
                    case "VLMIC_TOTAL":      //インクチャージ回数：VLMIC
                    case "BLIC_TOTAL":      //インクチャージ回数：BLIC
                    case "DYIC_TOTAL":      //インクチャージ回数：DYIC
                    case "LYIC_TOTAL":      //インクチャージ回数：LYIC
                    case "MBC_TOTAL":      //インクチャージ回数：MBC
                    case "MB2C_TOTAL":      //インクチャージ回数：MB2C
                    case "MB3C_TOTAL":      //インクチャージ回数：MB3C
                    case "FPIC_TOTAL":      //インクチャージ回数：FPIC
                    case "FPIC1_TOTAL":      //インクチャージ回数：FPIC1
                    case "FPIC2_TOTAL":      //インクチャージ回数：FPIC2
                    case "FYIC_TOTAL":      //インクチャージ回数：FYIC
                    case "FYIC1_TOTAL":      //インクチャージ回数：FYIC1
                    case "FYIC2_TOTAL":      //インクチャージ回数：FYIC2
                    case "DBLIC_TOTAL":      //インクチャージ回数：DBLIC
                    case "HDBIC_TOTAL":      //インクチャージ回数：HDBIC
                    case "HDBIC1_TOTAL":      //インクチャージ回数：HDBIC1
                    case "HDBIC2_TOTAL":      //インクチャージ回数：HDBIC2
                        break;

                    // Any other name, including every remaining-level code ending in R, is copied
                    // through.
                    default:
                        retInfoList.Add(collectInfo);
                        break;
                }
            }

            return retInfoList;
        }

        /// <summary>
        /// 不要な項目が入ったCollectInfoから、インク残量が非表示の機種用のCollectInfoを返す
        /// </summary>
        /// <param name="dataCollectInfoList">ItemからSelectされているCollectInfoのList</param>
        /// <returns>インク残量非表示機種用のCollectInfo</returns>
        private List<DataCollectInfo> GetCollectInfoForHideInkRemain(List<DataCollectInfo> dataCollectInfoList)
        {
            // Uses the same filtering pattern as GetCollectInfoForLFP over a different name set.
            // Names absent from the cases, such as BIR1, CIR1 or WIR1, are kept even though
            // InkClassName lists them.
            List<DataCollectInfo> retInfoList = new List<DataCollectInfo>();

            foreach (DataCollectInfo collectInfo in dataCollectInfoList)
            {
                switch (collectInfo.ItemName)
                {
                    case "BIR":
                    case "CIR":
                    case "MIR":
                    case "MBR":
                    case "YIR":
                    case "OIR":
                    case "GIR":
                    case "WIR":
                    case "RIR":
                    case "VIR":
                    case "BIR2":
                    case "BLIR":
                    case "CIR2":
                    case "CLIR":
                    case "MIR2":
                    case "MSIR":
                    case "MBIR":
                    case "MB2R":
                    case "MB3R":
                    case "YIR1":
                    case "YIR2":
                    case "WIR2":
                    case "LCIR":
                    case "LMIR":
                    case "LBIR":
                    case "LYIR":
                    case "PBIR":
                    case "VMIR":
                    case "DYIR":
                    case "LCIR2":
                    case "LMIR2":
                    case "LLBIR":
                    case "MBIR2":
                    case "PBIR2":
                    case "VLMIR":
                    case "DBLIR":
                    case "HDBIR":
                    case "HDBIR2":
                        break;

                    default:
                        retInfoList.Add(collectInfo);
                        break;
                }
            }

            return retInfoList;
        }

        /// <summary>
        /// Usb機能のMacの取得と表示
        /// </summary>
        /// <param name="info"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private DataCollectInfo ConvertForUSBDevice(DataCollectInfo info, Device device)
        {
            // Only the MAC item is changed, and the passed object is modified in place and
            // returned. When MIB access via USB is possible, USBDeviceUtility.GetMacValue derives
            // the value from the device's stored Mac; otherwise the MAC is shown blank.
            if (info.ItemName == "MAC")
            {
                if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
                {
                    info.ItemValue = USBDeviceUtility.GetMacValue(device, device.Mac);
                }
                else
                {
                    info.ItemValue = string.Empty;
                }
            }

            return info;
        }

        /// <summary>
        /// Fixes both flags for deviceId in three steps: collected data first, then the database
        /// for anything still missing, then false for anything neither source supplied. Once both
        /// entries exist, later calls for the same id skip both lookups.
        /// </summary>
        private void SetCondition(long deviceId, List<DataCollectInfo> dataCollectInfoList)
        {
            SetConditionFromCollectInfo(deviceId, dataCollectInfoList);
            // The database step queries only if a flag is still missing after the collected data.
            // When it finds MMXFD or IRDISP, it also overwrites any value already set from
            // collected data for that flag.
            SetConditionFromDB(deviceId);

            // These defaults guarantee an entry even when neither source had a parsable MMXFD or
            // an IRDISP item.
            if (!m_IsLFPDict.ContainsKey(deviceId))
            {
                //機番, falseを挿入
                m_IsLFPDict.Add(deviceId, false);
            }

            if (!m_IsHideInkRemainDict.ContainsKey(deviceId))
            {
                //機番, falseを挿入
                m_IsHideInkRemainDict.Add(deviceId, false);
            }
        }

        /// <summary>
        /// Reads the same two items as SetConditionFromCollectInfo with the same rules, but from
        /// the stored device data set for one id.
        /// </summary>
        private void SetConditionFromDB(long deviceId)
        {
            bool isLFP = false;             //LFP機種かどうか
            bool isHideInkRemain = false;   //インクカートリッジ、メンテナンスボックスは非表示

            //機番に紐付く情報をDBから取得
            if (!m_IsLFPDict.ContainsKey(deviceId) || !m_IsHideInkRemainDict.ContainsKey(deviceId))
            {
                // Nothing is set unless exactly one container comes back; zero or several results
                // leave the flags to SetCondition's defaults.
                List<DeviceDataSetContainer> deviceDataSetContainerList = DBAccessProcedure.GetDeviceDataSet(new List<long>() { deviceId });

                if (deviceDataSetContainerList.Count == 1)
                {
                    bool isDataSeted = false;   //LFPの条件取得完了フラグ
                    bool isRainSeted = false;   //IRDISPの条件取得完了フラグ

                    foreach (DeviceInfo deviceInfo in deviceDataSetContainerList[0].DeviceInfoList)
                    {
                        if (deviceInfo.ItemName == "MMXFD")
                        {
                            string mmxfd = deviceInfo.ItemValue;

                            int factorMMXFD = 0;
                            // MMXFD must parse as an int, or the flag is not set here at all.
                            // Values of 406000 and above set it true; for example, "406000" gives
                            // true and "405999" gives false.
                            if (int.TryParse(mmxfd, out factorMMXFD))
                            {
                                if (406000 <= factorMMXFD)
                                {
                                    isLFP = true;
                                }
                                else
                                {
                                    isLFP = false;
                                }

                                // The indexer covers the case where collected data already set
                                // this flag, so the database value replaces it; Add would throw on
                                // the existing key.
                                if (m_IsLFPDict.ContainsKey(deviceId))
                                {
                                    m_IsLFPDict[deviceId] = isLFP;
                                }
                                else
                                {
                                    m_IsLFPDict.Add(deviceId, isLFP);
                                }
                                isDataSeted = true;
                            }
                        }
                        else if (deviceInfo.ItemName == "IRDISP")
                        {
                            isHideInkRemain = MivolixInkRemainingDisplayProperty.IsHideInkRemain(deviceInfo.ItemValue);

                            if (m_IsHideInkRemainDict.ContainsKey(deviceId))
                            {
                                m_IsHideInkRemainDict[deviceId] = isHideInkRemain;
                            }
                            else
                            {
                                m_IsHideInkRemainDict.Add(deviceId, isHideInkRemain);
                            }
                            isRainSeted = true;
                        }

                        // Stops scanning once both items have been found; if either is missing,
                        // the whole list is read.
                        if (isDataSeted && isRainSeted)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads MMXFD and IRDISP from the collected entries, and does nothing when both flags for
        /// deviceId are already stored.
        /// </summary>
        private void SetConditionFromCollectInfo(long deviceId, List<DataCollectInfo> dataCollectInfoList)
        {
            bool isLFP = false;             //LFP機種かどうか
            bool isHideInkRemain = false;   //インクカートリッジ、メンテナンスボックスは非表示

            //機番に紐付く情報が取得できていない場合
            if (!m_IsLFPDict.ContainsKey(deviceId) || !m_IsHideInkRemainDict.ContainsKey(deviceId))
            {
                bool isDataSeted = false;   //LFPの条件取得完了フラグ
                bool isRainSeted = false;   //IRDISPの条件取得完了フラグ

                //collectInfoから取得できる場合
                for (int cnt = 0; cnt < dataCollectInfoList.Count; cnt++)
                {
                    // Until both items have been seen, a later MMXFD or IRDISP entry overwrites
                    // the flag set by an earlier one.
                    if (dataCollectInfoList[cnt].ItemName == "MMXFD")
                    {
                        string mmxfd = dataCollectInfoList[cnt].ItemValue;

                        int factorMMXFD = 0;
                        if (int.TryParse(mmxfd, out factorMMXFD))
                        {
                            if (406000 <= factorMMXFD)
                            {
                                isLFP = true;
                            }
                            else
                            {
                                isLFP = false;
                            }

                            if (m_IsLFPDict.ContainsKey(deviceId))
                            {
                                m_IsLFPDict[deviceId] = isLFP;
                            }
                            else
                            {
                                m_IsLFPDict.Add(deviceId, isLFP);
                            }
                            isDataSeted = true;
                        }
                    }
                    else if (dataCollectInfoList[cnt].ItemName == "IRDISP")
                    {
                        // The IRDISP value goes to
                        // MivolixInkRemainingDisplayProperty.IsHideInkRemain without a parse step,
                        // so the item counts as found even when the call returns false.
                        isHideInkRemain = MivolixInkRemainingDisplayProperty.IsHideInkRemain(dataCollectInfoList[cnt].ItemValue);

                        if (m_IsHideInkRemainDict.ContainsKey(deviceId))
                        {
                            m_IsHideInkRemainDict[deviceId] = isHideInkRemain;
                        }
                        else
                        {
                            m_IsHideInkRemainDict.Add(deviceId, isHideInkRemain);
                        }
                        isRainSeted = true;
                    }

                    if (isDataSeted && isRainSeted)
                    {
                        break;
                    }
                }
            }
        }
    }
}
