/*
 * Turns collected device counter items into the names and values a printed report shows.
 * GetReportTitle builds a localized title from an item name, a feed-source string, a paper-size
 * index and a unit setting. The Summary methods fold several raw counters into one report item
 * inside the shared collectInfo dictionary, and ToSpecialColorItemName renames color ink items.
 * The conversion methods scale length and area counters and switch them between meters and feet.
 * Every lookup table is built once in the static constructor and is only read afterwards.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    public static class ReportConverter
    {
        /// <summary>
        /// Each Category array is indexed by paperSizeDescription in GetReportTitle, so the valid
        /// indices are 0 to 3. Each element is a resource key whose localized text fills the "{0}"
        /// placeholder of the item's title.
        /// </summary>
        public static readonly string[] CategoryA3 = new string[] { "A3LN0", "A3LN1", "A3LN2", "A3LN3" };

        public static readonly string[] CategoryA4 = new string[] { "A4LN0", "A4LN1", "A4LN2", "A4LN3" };

        public static readonly string[] CategoryA5 = new string[] { "A5N0", "A5N1", "A5N2", "A5N3" };

        public static readonly string[] CategoryA6 = new string[] { "A6LN0", "A6LN1", "A6LN2", "A6LN3" };

        public static readonly string[] CategoryB4 = new string[] { "B4LN0", "B4LN1", "B4LN2", "B4LN3" };

        public static readonly string[] CategoryB5 = new string[] { "B5N0", "B5N1", "B5N2", "B5N3" };

        public static readonly string[] CategoryOT = new string[] { "OTN0", "OTN1", "OTN2", "OTN3" };

        public static readonly string[] CategoryEN = new string[] { "PapaerSizeEnvelope", "PapaerSizeEnvelope", "PapaerSizeEnvelope", "PapaerSizeEnvelope" };

        /// <summary>
        /// Runs once before the class is first used and fills the three lookup dictionaries that
        /// the methods below read.
        /// </summary>
        static ReportConverter()
        {
            // Maps lowercase prefixes of a feed-source value to resource keys. GetReportTitle
            // returns on the first key that starts the value, so for overlapping keys such as "lc"
            // and "lc5" the result depends on which one is enumerated first.
            PPULIST = new Dictionary<string, string>()
            {
                {"option mp tray", "PPUMP"},
                {"mp tray","PPUMP"},
                {"lc5", "PPUCassete5" },
                {"lc4", "PPUCassete4" },
                {"lc3", "PPUCassete3" },
                {"lc2", "PPUCassete2" },
                {"lc1", "PPUCassete1" },
                {"lc", "PPUCassete1" },
                {"manual feed rear","PPURearMP"},
                {"rear auto sheet feeder","PPURearManual"},
                {"auto sheet feeder","PPURearManual"},
                {"manual feed front", "PPUFrontMP" },
                {"front auto sheet feeder", "PPUFrontManual" },
                { "sheet feeder bin 1","PPUCassete1"},
                { "sheet feeder bin 2","PPUCassete2"},
                { "sheet feeder bin 3","PPUCassete3"},
                { "sheet feeder bin 4","PPUCassete4"},
                {"side mp tray","PPUSideMP"},
                {"high capacity feeder","PPUHCF"}
            };
            // Each key lists itself first, followed by the alternate counter names that are added
            // into it. For example, "A5PP" sums the values collected under "A5PP" and "HLTPP".
            PaperSummaryKey = new Dictionary<string, string[]>
            {
                { "A3LPP" , new string[] { "A3LPP", "A3PP", "LDPP" } },
                { "A3LM" , new string[] { "A3LM", "A3M", "LDM" } },
                { "A3LC" , new string[] { "A3LC", "A3C", "LDC" } },
                { "A3LS" , new string[] { "A3LS", "A3S", "LDS" } },
                { "A3LSC" , new string[] { "A3LSC", "A3SC", "LDSC" } },
                { "A3LSM" , new string[] { "A3LSM", "A3SM", "LDSM" } },
                { "A3LD" , new string[] { "A3LD", "A3D", "LDD" } },
                { "A3LDC" , new string[] { "A3LDC", "A3DC", "LDDC" } },
                { "A3LDM" , new string[] { "A3LDM", "A3DM", "LDDM" } },
                { "A4LPP" , new string[] { "A4LPP", "A4PP", "LTPP", "GLTPP" } },
                { "A4LM" , new string[] { "A4LM", "A4M", "LTM" , "GLTM" } },
                { "A4LC" , new string[] { "A4LC", "A4C", "LTC", "GLTC" } },
                { "A4LS" , new string[] { "A4LS", "A4S", "LTS", "GLTS" } },
                { "A4LSC" , new string[] { "A4LSC", "A4SC", "LTSC", "GLTSC" } },
                { "A4LSM" , new string[] { "A4LSM", "A4SM", "LTSM", "GLTSM" } },
                { "A4LD" , new string[] { "A4LD", "A4D", "LTD", "GLTD" } },
                { "A4LDC" , new string[] { "A4LDC", "A4DC", "LTDC", "GLTDC" } },
                { "A4LDM" , new string[] { "A4LDM", "A4DM", "LTDM", "GLTDM" } },
                { "A5PP" , new string[] { "A5PP", "HLTPP" } },
                { "A5M" , new string[] { "A5M", "HLTM" } },
                { "A5C" , new string[] { "A5C", "HLTC" } },
                { "A5S" , new string[] { "A5S", "HLTS" } },
                { "A5SC" , new string[] { "A5SC", "HLTSC" } },
                { "A5SM" , new string[] { "A5SM", "HLTSM" } },
                { "A5D" , new string[] { "A5D", "HLTD" } },
                { "A5DC" , new string[] { "A5DC", "HLTDC" } },
                { "A5DM" , new string[] { "A5DM", "HLTDM" } },
                { "A6HPP" , new string[] { "A6HPP", "A6PP", "HPP" , "WHPP"} },
                { "A6HM" , new string[] { "A6HM", "A6M", "HM", "WHM" } },
                { "A6HC" , new string[] { "A6HC", "A6C", "HC", "WHC" } },
                { "A6HS" , new string[] { "A6HS", "A6S", "HS", "WHS" } },
                { "A6HSC" , new string[] { "A6HSC", "A6SC", "HSC", "WHSC" } },
                { "A6HSM" , new string[] { "A6HSM", "A6SM", "HSM", "WHSM" } },
                { "A6HD" , new string[] { "A6HD", "A6D", "HD", "WHD" } },
                { "A6HDC" , new string[] { "A6HDC", "A6DC", "HDC", "WHDC" } },
                { "A6HDM" , new string[] { "A6HDM", "A6DM", "HDM", "WHDM" } },
                { "B4LPP" , new string[] { "B4LPP", "B4PP", "LGPP", "GLGPP" } },
                { "B4LM" , new string[] { "B4LM", "B4M", "LGM", "GLGM"} },
                { "B4LC" , new string[] { "B4LC", "B4C", "LGC", "GLGC" } },
                { "B4LS" , new string[] { "B4LS", "B4S", "LGS", "GLGS" } },
                { "B4LSC" , new string[] { "B4LSC", "B4SC", "LGSC", "GLGSC" } },
                { "B4LSM" , new string[] { "B4LSM", "B4SM", "LGSM", "GLGSM" } },
                { "B4LD" , new string[] { "B4LD", "B4D", "LGD", "GLGD" } },
                { "B4LDC" , new string[] { "B4LDC", "B4DC", "LGDC", "GLGDC" } },
                { "B4LDM" , new string[] { "B4LDM", "B4DM", "LGDM", "GLGDM" } },
                { "OTPP" , new string[] { "OTPP", "B6PP", "QHPP", "EXPP", "F4PP", "MNPP", "C10PP", "DLPP", "C5PP", "C6PP", "IB5PP", "Y0PP", "Y4PP", "Y6PP", "CK3PP", "CK4PP", "KK2PP", "KK3PP", "A3WPP", "A3FPP","CTMPP","EVPP" } },
                { "OTM" , new string[] { "OTM", "B6M", "QHM", "EXM", "F4M", "MNM", "C10M", "DLM", "C5M", "C6M", "IB5M", "Y0M", "Y4M", "Y6M", "CK3M", "CK4M", "KK2M", "KK3M", "A3WM", "A3FM","CTMM","EVM" } },
                { "OTC", new string[] { "OTC", "B6C", "QHC", "EXC", "F4C", "MNC", "C10C", "DLC", "C5C", "C6C", "IB5C", "Y0C", "Y4C", "Y6C", "CK3C", "CK4C", "KK2C", "KK3C", "A3WC", "A3FC","CTMC","EVC" } },
                { "OTS", new string[] { "OTS", "B6S", "QHS", "EXS", "F4S", "MNS", "C10S", "DLS", "C5S", "C6S", "IB5S", "Y0S", "Y4S", "Y6S", "CK3S", "CK4S", "KK2S", "KK3S", "A3WS", "A3FS", "CTMS", "EVS" } },
                { "OTSC", new string[] { "OTSC", "B6SC", "QHSC", "EXSC", "F4SC", "MNSC", "C10SC", "DLSC", "C5SC", "C6SC", "IB5SC", "Y0SC", "Y4SC", "Y6SC", "CK3SC", "CK4SC", "KK2SC", "KK3SC", "A3WSC", "A3FSC","CTMSC","EVSC" } },
                { "OTSM", new string[] { "OTSM", "B6SM", "QHSM", "EXSM", "F4SM", "MNSM", "C10SM", "DLSM", "C5SM", "C6SM", "IB5SM", "Y0SM", "Y4SM", "Y6SM", "CK3SM", "CK4SM", "KK2SM", "KK3SM", "A3WSM", "A3FSM","CTMSM","EVSM" } },
                { "OTD", new string[] { "OTD", "B6D", "QHD", "EXD", "F4D", "MND", "C10D", "DLD", "C5D", "C6D", "IB5D", "Y0D", "Y4D", "Y6D", "CK3D", "CK4D", "KK2D", "KK3D", "A3WD", "A3FD","CTMD","EVD" } },
                { "OTDC", new string[] { "OTDC", "B6DC", "QHDC", "EXDC", "F4DC", "MNDC", "C10DC", "DLDC", "C5DC", "C6DC", "IB5DC", "Y0DC", "Y4DC", "Y6DC", "CK3DC", "CK4DC", "KK2DC", "KK3DC", "A3WDC", "A3FDC","CTMDC","EVDC" } },
                { "OTDM", new string[] { "OTDM", "B6DM", "QHDM", "EXDM", "F4DM", "MNDM", "C10DM", "DLDM", "C5DM", "C6DM", "IB5DM", "Y0DM", "Y4DM", "Y6DM", "CK3DM", "CK4DM", "KK2DM", "KK3DM", "A3WDM", "A3FDM","CTMDM","EVDM" } }
            };
            // Most keys sum only themselves. Keys such as "BIC" also add their "1" variant, so
            // "BIC" becomes BIC + BIC1.
            ConsumableChangeSummaryKey = new Dictionary<string, string[]>
            {
                {"BTC", new string[]{"BTC"}},
                {"CTC", new string[]{"CTC"}},
                {"MTC", new string[]{"MTC"}},
                {"YTC", new string[]{"YTC"}},

                {"BTUC", new string[]{"BTUC"}},
                {"CTUC", new string[]{"CTUC"}},
                {"MTUC", new string[]{"MTUC"}},
                {"YTUC", new string[]{"YTUC"}},

                {"BIC", new string[]{"BIC","BIC1"}},
                {"BIC1", new string[]{"BIC1"}},
                {"BIC2", new string[]{"BIC2"}},
                {"CIC", new string[]{"CIC","CIC1"}},
                {"CIC1", new string[]{"CIC1"}},
                {"CIC2", new string[]{"CIC2"}},
                {"MIC", new string[]{"MIC","MIC1"}},
                {"MIC1", new string[]{"MIC1"}},
                {"MIC2", new string[]{"MIC2"}},
                {"YIC", new string[]{"YIC","YIC1"}},
                {"YIC1", new string[]{"YIC1"}},
                {"YIC2", new string[]{"YIC2"}},
                {"OIC", new string[]{"OIC","OIC1"}},
                {"OIC1", new string[]{"OIC1"}},
                {"OIC2", new string[]{"OIC2"}},
                {"GIC", new string[]{"GIC"}},
                {"WIC", new string[]{"WIC","WIC1"}},
                {"WIC1", new string[]{"WIC1"}},
                {"WIC2", new string[]{"WIC2"}},
                {"RIC", new string[]{"RIC"}},
                {"VIC", new string[]{"VIC","VIC1"}},
                {"VIC1", new string[]{"VIC1"}},
                {"VIC2", new string[]{"VIC2"}},
                {"CLIC", new string[]{"CLIC"}},
                {"MSIC", new string[]{"MSIC"}},
                {"LCIC", new string[]{"LCIC"}},
                {"LMIC", new string[]{"LMIC","LMIC1"}},
                {"LBIC", new string[]{"LBIC","LBIC1"}},
                {"DGRYIC", new string[]{"DGRYIC"}},
                {"LLBIC", new string[]{"LLBIC"}},
                {"LGRYIC", new string[]{"LGRYIC"}},
                {"GRYIC", new string[]{"GRYIC"}},
                {"MBIC", new string[]{"MBIC","MBIC1"}},
                {"MBIC1", new string[]{"MBIC1"}},
                {"MBIC2", new string[]{"MBIC2"}},

                {"PBIC", new string[]{"PBIC","PBIC1"}},
                {"PBIC1", new string[]{"PBIC1"}},
                {"PBIC2", new string[]{"PBIC2"}},
                {"VMIC", new string[]{"VMIC"}},
                {"VLMIC", new string[]{"VLMIC"}},
                {"BLIC", new string[]{"BLIC"}},
                {"DYIC", new string[]{"DYIC"}},
                {"LYIC", new string[]{"LYIC"}},

                {"HDBIC", new string[]{"HDBIC","HDBIC1"}},

                {"FPIC", new string[]{"FPIC", "FPIC1"}},
                {"FPIC1", new string[]{"FPIC1"}},
                {"FPIC2", new string[]{"FPIC2"}},

                {"FYIC", new string[]{"FYIC", "FYIC1"}},
                {"FYIC1", new string[]{"FYIC1"}},
                {"FYIC2", new string[]{"FYIC2"}},

                {"OC", new string[]{"OC"}},
                {"OCC", new string[]{"OCC"}},
                {"OMC", new string[]{"OMC"}},
                {"OYC", new string[]{"OYC"}},

                {"TUC", new string[]{"TUC"}},
                {"TUC2", new string[]{"TUC2"}},
                {"FUC", new string[]{"FUC"}},

                {"WTBC", new string[]{"WTBC"}},

                {"TBC", new string[]{"TBC"}},
                {"MBC", new string[]{"MBC"}},
                {"MB2C", new string[]{"MB2C"}},
                {"MB3C", new string[]{"MB3C"}},

                {"CLCC", new string[]{"CLCC"}},
                {"FRC1", new string[]{"FRC1"}},
                {"FRC2", new string[]{"FRC2"}},
                {"FRC3", new string[]{"FRC3"}},
                {"FRC4", new string[]{"FRC4"}},
                {"FRC5", new string[]{"FRC5"}},
                {"DUC", new string[]{"DUC"}},
                {"DUCC", new string[]{"DUCC"}},
                {"DUMC", new string[]{"DUMC"}},
                {"DUYC", new string[]{"DUYC"}},

                {"RAC", new string[]{"RAC"}}
            };
        }
        /// <summary>
        /// Build the report title for pdf report.
        /// </summary>
        public static string GetReportTitle(string itemName, string value, int paperSizeDescription, int isMetric)
        {
            // A null or blank itemName is rejected before any resource lookup.
            ArgumentChecker.ThrowIfNullOrWhiteSpace(itemName, "itemName");
            // For PPU items, the value is lowercased and matched against the PPULIST prefixes. If
            // no prefix matches, execution falls through to the generic title logic below.
            if (itemName == "PPU" && !string.IsNullOrEmpty(value))
            {
                foreach (var ppu in PPULIST)
                {
                    if (value.ToLowerInvariant().StartsWith(ppu.Key))
                    {
                        return Mivolix.PCC.GlobalResources.GetString(ppu.Value);
                    }
                }
            }

            // Length, area and THFL items carry a unit in their title. Feet uses the resource key
            // itemName + "_FEET", and meters uses the plain key. Any other isMetric value falls
            // through to the placeholder check.
            bool isLFPItem = itemName == TPAREA || itemName == TPLEN || itemName == "THFL";
            if (isLFPItem && isMetric == UNIT_SETTING_FEET)
            {
                return Mivolix.PCC.GlobalResources.GetString(itemName + "_FEET");
            }
            else if (isLFPItem && isMetric == UNIT_SETTING_METER)
            {
                return Mivolix.PCC.GlobalResources.GetString(itemName);
            }

            // A resource text without "{0}" is used as the title as it stands, and no paper size
            // is inserted.
            if (Mivolix.PCC.GlobalResources.GetString(itemName).IndexOf("{0}") == -1)
            {
                return Mivolix.PCC.GlobalResources.GetString(itemName);
            }
            else if (itemName.Length >= 2)
            {
                // The first two characters pick the category array. For example, "A4LPP" with
                // paperSizeDescription 1 formats the "A4LPP" resource with the text of "A4LN1". An
                // index outside 0 to 3 throws IndexOutOfRangeException.
                switch (itemName.Substring(0, 2))
                {
                    case A3: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryA3[paperSizeDescription]));
                    case A4: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryA4[paperSizeDescription]));
                    case A5: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryA5[paperSizeDescription]));
                    case A6: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryA6[paperSizeDescription]));
                    case B4: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryB4[paperSizeDescription]));
                    case B5: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryB5[paperSizeDescription]));
                    case OT: return string.Format(Mivolix.PCC.GlobalResources.GetString(itemName), Mivolix.PCC.GlobalResources.GetString(CategoryOT[paperSizeDescription]));
                    // A placeholder title whose prefix is not a known paper group yields an empty
                    // title.
                    default: return "";
                }
            }

            // Reached only when the resource text contains "{0}" but itemName is shorter than two
            // characters.
            return "";
        }

        private static Dictionary<string, string> PPULIST;

        /// <summary>
        /// Two-letter prefixes compared against the start of itemName in GetReportTitle.
        /// </summary>
        private const string A3 = "A3";
        private const string A4 = "A4";
        private const string A5 = "A5";
        private const string A6 = "A6";
        private const string B4 = "B4";
        private const string B5 = "B5";
        private const string OT = "OT";

        /// <summary>
        /// Target names returned by the ToSpecialColorItemName overloads.
        /// </summary>
        private const string BTR = "BTR";
        private const string CTR = "CTR";
        private const string MTR = "MTR";
        private const string YTR = "YTR";

        private const string BTC = "BTC";
        private const string CTC = "CTC";
        private const string MTC = "MTC";
        private const string YTC = "YTC";

        private const string BTC_TOTAL = "BTC_TOTAL";
        private const string CTC_TOTAL = "CTC_TOTAL";
        private const string MTC_TOTAL = "MTC_TOTAL";
        private const string YTC_TOTAL = "YTC_TOTAL";

        /// <summary>
        /// The three gray tiers. Whether the DGRY/LGRY/GRY remaining keys are all present in
        /// collectInfo decides which rename table applies.
        /// </summary>
        private const string DGRYIR = "DGRYIR";
        private const string LGRYIR = "LGRYIR";
        private const string GRYIR = "GRYIR";
        private const string DGRYIC = "DGRYIC";
        private const string LGRYIC = "LGRYIC";
        private const string GRYIC = "GRYIC";
        private const string DGRYIC_TOTAL = "DGRYIC_TOTAL";
        private const string GRYIC_TOTAL = "GRYIC_TOTAL";
        private const string LGRYIC_TOTAL = "LGRYIC_TOTAL";

        /// <summary>
        /// Meters to feet. ConvertMeterToFeet applies it once for lengths and squared for areas.
        /// </summary>
        public const double FEET_COEFFICIENT = 3.2808;
        private const string TPLEN = "TPLEN";
        private const string TPAREA = "TPAREA";

        /// <summary>
        /// Multiplies a raw THFL count into meters. For example, 1000 × 0.00423 = 4.23, which is
        /// shown as "4".
        /// </summary>
        private const double LINE_TO_METER_COEFFICIENT = 0.00423;

        /// <summary>
        /// Values of the isMetric parameter. Methods that test only for FEET treat every other
        /// value as meters.
        /// </summary>
        public const int UNIT_SETTING_METER = 0;
        public const int UNIT_SETTING_FEET = 1;

        /// <summary>
        /// Paper type out summary dic.
        /// key = print report's item.
        /// value = exsit print log item.
        /// </summary>
        private static Dictionary<string, string[]> PaperSummaryKey;

        /// <summary>
        /// ConsumableChange type out summary dic.
        /// key = print report's item.
        /// value = exsit print log item.
        /// </summary>
        private static Dictionary<string, string[]> ConsumableChangeSummaryKey;

        /// <summary>
        /// Summaries Paper item by collects.
        /// </summary>
        /// <param name="collectInfo">Current collected data.</param>
        /// <param name="reportItem">Report outuput target items..</param>
        public static void SummaryParperValues(Dictionary<string, string> collectInfo, List<ReportCollectItem> reportItem)
        {
            // Only report items with ItemType 2 are summed. Each matching item's entry in
            // collectInfo is overwritten with the total of every listed counter that is present
            // and parses as a decimal. The item's own value is part of the sum. For example, A5PP
            // = "10" and HLTPP = "5" gives A5PP = "15". If none of the counters parse, the entry
            // becomes an empty string.
            ArgumentChecker.ThrowIfNull(reportItem, "reportItem");
            ArgumentChecker.ThrowIfNull(collectInfo, "collectInfo");
            foreach (var item in reportItem.Where(x => x.ItemType == 2))
            {
                if (PaperSummaryKey.ContainsKey(item.CollectItem))
                {
                    decimal outputValue = 0;
                    bool hasValue = false;
                    foreach (var key in PaperSummaryKey[item.CollectItem])
                    {
                        decimal value = 0;
                        if (collectInfo.ContainsKey(key) && decimal.TryParse(collectInfo[key], out value))
                        {
                            outputValue += value;
                            hasValue = true;
                        }
                    }
                    collectInfo[item.CollectItem] = hasValue ? outputValue.ToString() : string.Empty;
                }
            }
        }

        /// <summary>
        /// Summaries ConsumableChange item by collects.
        /// </summary>
        /// <param name="collectInfo">Current collected data.</param>
        /// <param name="reportItem">Report outuput target items..</param>
        public static void SummaryConsumableChangeValues(Dictionary<string, string> collectInfo, List<ReportCollectItem> reportItem)
        {
            ArgumentChecker.ThrowIfNull(reportItem, "reportItem");
            ArgumentChecker.ThrowIfNull(collectInfo, "collectInfo");
            // Same summing as SummaryParperValues, but the key is first resolved against the names
            // actually collected.
            foreach (var item in reportItem.Where(x => x.ItemType == 2))
            {
                var accessKey = item.CollectItem;
                // If the raw item name was not collected, the renamed special-color name is tried,
                // and the code reverts to the raw name if that is absent too. For example, a
                // report item "BIC" with only "BTC" in collectInfo is summed and written under
                // "BTC", not "BIC".
                if (!collectInfo.ContainsKey(accessKey))
                {
                    accessKey = ToSpecialColorItemName(accessKey, collectInfo);
                    if (!collectInfo.ContainsKey(accessKey))
                    {
                        accessKey = item.CollectItem;
                    }
                }
                if (ConsumableChangeSummaryKey.ContainsKey(accessKey))
                {
                    decimal outputValue = 0;
                    bool hasValue = false;
                    foreach (var key in ConsumableChangeSummaryKey[accessKey])
                    {
                        decimal value = 0;
                        if (collectInfo.ContainsKey(key) && decimal.TryParse(collectInfo[key], out value))
                        {
                            outputValue += value;
                            hasValue = true;
                        }
                    }
                    // The result is stored under accessKey, which may differ from item.CollectItem
                    // after a rename.
                    collectInfo[accessKey] = hasValue ? outputValue.ToString() : string.Empty;
                }
            }
        }
        /// <summary>
        /// Divisor applied to TPAREA in GetPageCountValue, truncated after division.
        /// </summary>
        public const decimal PrintAreaUnit = 10000M;

        /// <summary>
        /// Divisor applied to TPLEN in GetPageCountValue, truncated after division.
        /// </summary>
        public const decimal PrintLenUnit = 1000M;

        /// <summary>
        /// Convert SpecialColor item name for Report format.
        /// </summary>
        /// <param name="itemName">original item name.</param>
        /// <param name="collectInfo">collect item data.</param>
        /// <returns>converted item name.</returns>
        public static string ToSpecialColorItemName(string itemName, Dictionary<string, string> collectInfo)
        {
            // When all three gray remaining counters were collected, the three-tier table below is
            // used. Otherwise the two-tier table here maps LBIR to GRYIR and leaves the MLB names
            // unchanged. A null collectInfo throws NullReferenceException.
            if (collectInfo.ContainsKey(DGRYIR) && collectInfo.ContainsKey(LGRYIR) && collectInfo.ContainsKey(GRYIR))
            {
                return ToSpecialColorItemName(itemName);
            }

            // Color ink names are renamed to their toner names (BIR to BTR, BIC to BTC, and
            // likewise for C, M and Y). Any unlisted name is returned unchanged.
            switch (itemName)
            {
                case "BIR":
                    return BTR;
                case "CIR":
                    return CTR;
                case "MIR":
                    return MTR;
                case "YIR":
                    return YTR;
                case "LBIR":
                    return GRYIR;
                case "LLBIR":
                    return LGRYIR;
                case "BIC":
                    return BTC;
                case "CIC":
                    return CTC;
                case "MIC":
                    return MTC;
                case "YIC":
                    return YTC;
                case "LBIC":
                    return GRYIC;
                case "LLBIC":
                    return LGRYIC;
                case "BIC_TOTAL":
                    return BTC_TOTAL;
                case "CIC_TOTAL":
                    return CTC_TOTAL;
                case "MIC_TOTAL":
                    return MTC_TOTAL;
                case "YIC_TOTAL":
                    return YTC_TOTAL;
                case "LBIC_TOTAL":
                    return GRYIC_TOTAL;
                case "LLBIC_TOTAL":
                    return LGRYIC_TOTAL;
                default:
                    return itemName;
            }
        }

        /// <summary>
        /// The three-tier gray mapping: LB maps to dark gray, LLB to light gray and MLB to plain
        /// gray, for remaining, change and total items alike. Unlisted names pass through
        /// unchanged.
        /// </summary>
        public static string ToSpecialColorItemName(string itemName)
        {
            switch (itemName)
            {
                case "BIR":
                    return BTR;
                case "CIR":
                    return CTR;
                case "MIR":
                    return MTR;
                case "YIR":
                    return YTR;
                case "LBIR":
                    return DGRYIR;
                case "LLBIR":
                    return LGRYIR;
                case "MLBIR":
                    return GRYIR;
                case "BIC":
                    return BTC;
                case "CIC":
                    return CTC;
                case "MIC":
                    return MTC;
                case "YIC":
                    return YTC;
                case "LBIC":
                    return DGRYIC;
                case "LLBIC":
                    return LGRYIC;
                case "MLBIC":
                    return GRYIC;
                case "BIC_TOTAL":
                    return BTC_TOTAL;
                case "CIC_TOTAL":
                    return CTC_TOTAL;
                case "MIC_TOTAL":
                    return MTC_TOTAL;
                case "YIC_TOTAL":
                    return YTC_TOTAL;
                case "LBIC_TOTAL":
                    return DGRYIC_TOTAL;
                case "LLBIC_TOTAL":
                    return LGRYIC_TOTAL;
                case "MLBIC_TOTAL":
                    return GRYIC_TOTAL;
                default:
                    return itemName;
            }
        }

        /// <summary>
        /// Convert LFP printing count for Report format.
        /// </summary>
        /// <param name="itemName">original item name.</param>
        /// <param name="itemValue">original item value</param>
        /// <param name="isMetric">print settting(meter or feet)</param>
        /// <returns>converted value.</returns>
        public static string ConvertLFPPrintCount(string itemName, string itemValue, int isMetric)
        {
            // Without an item name the value is returned untouched, and no scaling is done.
            if (string.IsNullOrEmpty(itemName))
            {
                return itemValue;
            }

            // TPAREA and TPLEN are first divided down to meters. Feet conversion happens only when
            // isMetric equals UNIT_SETTING_FEET. For example, TPLEN "12345" becomes "12", then 12
            // × 3.2808 = 39.37, shown as "39".
            string result = GetPageCountValue(itemName, itemValue);
            if (isMetric != UNIT_SETTING_FEET)
            {
                return result;
            }
            else
            {
                return ConvertMeterToFeet(result, itemName);
            }
        }

        /// <summary>
        /// Gets page count value.
        /// TPAREA and TPLEN are divided by their unit.
        /// other item no convert.
        /// </summary>
        /// <param name="itemName">item name.</param>
        /// <param name="itemValue">item value</param>
        /// <returns>page count value.</returns>
        public static string GetPageCountValue(string itemName, string itemValue)
        {
            // A null or empty value returns null rather than an empty string.
            string result = null;
            if (!string.IsNullOrEmpty(itemValue))
            {
                // decimal.Parse is not guarded here, so a non-numeric TPAREA or TPLEN value throws
                // to the caller. Truncation drops the fraction toward zero. For example, TPAREA
                // "25000" / 10000 = 2.5 gives "2".
                if (itemName == TPAREA)
                {
                    var interiorValue = Math.Truncate(decimal.Parse(itemValue) / PrintAreaUnit);
                    result = interiorValue.ToString();
                }
                else if (itemName == TPLEN)
                {
                    result = Math.Truncate(decimal.Parse(itemValue) / PrintLenUnit).ToString();
                }
                else
                {
                    result = itemValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Convert Meter to Feet.
        /// </summary>
        /// <param name="value">original value.</param>
        /// <param name="itemName">target item.</param>
        /// <returns>after convert value.</returns>
        public static string ConvertMeterToFeet(string value, string itemName)
        {
            double feetValue = 0;
            string result = string.Empty;
            try
            {
                // Names other than TPLEN and TPAREA return the value unchanged. The "#0" format
                // rounds to a whole number. For example, TPAREA "2" gives 2 × 3.2808² ≈ 21.53,
                // shown as "22".
                switch (itemName)
                {
                    case TPLEN:
                        feetValue = Convert.ToDouble(value) * FEET_COEFFICIENT;
                        result = feetValue.ToString("#0");
                        break;
                    case TPAREA:
                        feetValue = Convert.ToDouble(value) * FEET_COEFFICIENT * FEET_COEFFICIENT;
                        result = feetValue.ToString("#0");
                        break;
                    default:
                        return value;
                }
            }
            catch
            {
                return value;
            }

            return result;
        }

        /// <summary>
        /// Convert and validate Report format count.
        /// </summary>
        /// <param name="itemName">original item name.</param>
        /// <param name="itemValue">original item value</param>
        /// <param name="isMetric">print settting(meter or feet)</param>
        /// <returns>converted value.</returns>
        public static string ConvertAndValidateReportFormatCount(string itemName, string itemValue, int isMetric)
        {
            // Without an item name the value is returned unchanged. Otherwise result starts empty,
            // and any branch that fails validation returns an empty string.
            if (string.IsNullOrEmpty(itemName))
            {
                return itemValue;
            }

            string result = string.Empty;

            try
            {
                switch (itemName)
                {
                    // THFL must parse as a non-negative double. It is converted to meters, and to
                    // feet as well when isMetric is FEET, then rounded to a whole number. For
                    // example, 1000 in feet gives 4.23 × 3.2808 ≈ 13.88, shown as "14".
                    case "THFL":
                        double value;
                        if (double.TryParse(itemValue, out value) && value >= 0)
                        {
                            if (isMetric == UNIT_SETTING_FEET)
                            {
                                double feetValue = value * LINE_TO_METER_COEFFICIENT * FEET_COEFFICIENT;
                                result = feetValue.ToString("#0");
                            }
                            else
                            {
                                result = (value * LINE_TO_METER_COEFFICIENT).ToString("#0");
                            }
                        }

                        break;
                    case "CHECKSC":
                    // These counters are kept only if they parse as an unsigned 64-bit integer. A
                    // negative, fractional or overflowing value gives an empty string. The
                    // original text is returned, not a reformatted number.
                    case "CARDSC":
                    case "ACRC":
                        ulong uvalue;
                        if (ulong.TryParse(itemValue, out uvalue))
                        {
                            result = itemValue;
                        }

                        break;
                    default:
                        // Other items are passed through without validation.
                        result = itemValue;
                        break;

                }
            }
            catch
            {
                // Any unexpected exception during conversion is turned into an empty result.
                result = string.Empty;
            }
            return result;
        }
    }
}
