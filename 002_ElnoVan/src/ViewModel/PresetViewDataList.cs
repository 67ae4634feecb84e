/*
 * Keeps a static catalogue of the device columns the program can show, where each entry pairs an
 * internal field name with a localized title and a category, and offers linear lookups between
 * field names, titles and positions in that catalogue. A separate list names the fields treated as
 * required, and a fixed-field list holds a column that is kept out of the catalogue. Alongside it,
 * an observable collection holds view definitions identified by string IDs, reports when it
 * reaches 256 entries, and tracks which view is flagged as default. Reordering rebuilds the
 * collection from copies in the order of a given ID array, appends any views the array missed and
 * reports their IDs to the option settings. Exporting the order returns the IDs in their current
 * sequence, so the export and the reorder round-trip. The copy constructor re-applies the default
 * flag by ID and falls back to the view with ID "BasicView" when the source has no default.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Static helpers over the column catalogue. Every lookup scans AllFields front to back and
    /// returns the first match, or null when nothing matches. Because AllFields is a static field
    /// initializer, the resource titles are read once, when the class is first used, and later
    /// changes to the UI culture do not update them.
    /// </summary>
    public class DeviceColumnUtility
    {
        /// <summary>
        /// True when name equals one of the RequiredField entries, using exact, case-sensitive
        /// string equality, so "ipaddress" returns false. A null name returns false. The check does
        /// not consult AllFields: "IsWaitState" counts as required even though it appears only in
        /// FixedFields.
        /// </summary>
        public static bool IsRequiredField(string name)
        {
            foreach (string field in RequiredField)
            {
                if (field == name) return true;
            }
            return false;
        }

        /// <summary>
        /// Finds a column by its internal field name in AllFields only. FixedFields is not
        /// searched, so GetTemplateByFieldName("IsWaitState") returns null. The result is the
        /// shared catalogue instance itself, so any change made to it is seen by every later
        /// lookup.
        /// </summary>
        public static DeviceColumn GetTemplateByFieldName(string fieldName)
        {
            foreach (DeviceColumn column in AllFields)
            {
                // Exact comparison with ==, so spelling and case must match; "macaddress" finds
                // nothing.
                if (column.FieldName == fieldName) return column;
            }
            return null;
        }

        /// <summary>
        /// Maps a field name to its localized title through GetTemplateByFieldName. It returns null
        /// for an unknown name, so callers must handle null before displaying the result.
        /// </summary>
        public static string GetTitle(string fieldName)
        {
            DeviceColumn column = GetTemplateByFieldName(fieldName);
            // The null check turns an unknown field name into a null result instead of a
            // NullReferenceException.
            if (column!=null) return column.Title;
            return null;
        }

        /// <summary>
        /// Reverse lookup by the displayed title. If two columns ever resolve to the same title,
        /// the earlier one in AllFields wins. A null title matches only a column whose title is
        /// also null.
        /// </summary>
        public static DeviceColumn GetByTitle(string title)
        {
            foreach (DeviceColumn column in AllFields)
            {
                // Compares against the title captured from resources when the catalogue was built,
                // so a title obtained under a different UI language will not match.
                if (column.Title == title) return column;
            }
            return null;
        }

        /// <summary>
        /// Converts a title back to a field name through GetByTitle and returns null when no column
        /// carries that title. GetFieldName(GetTitle(f)) gives back f as long as no earlier column
        /// in AllFields shares f's title.
        /// </summary>
        public static string GetFieldName(string title)
        {
            DeviceColumn column = GetByTitle(title);
            if (column != null) return column.FieldName;
            return null;
        }
        /// <summary>
        /// Returns the column's position in AllFields, which is the Columns dialog order, or -1
        /// when it is absent. List.IndexOf relies on DeviceColumn's equality. An instance obtained
        /// from GetTemplateByFieldName or GetByTitle is always found, but a separately constructed
        /// column with the same field name is found only if that type defines value equality.
        /// </summary>
        public static int IndexOf(DeviceColumn item)
        {
            return AllFields.IndexOf(item);
        }

        /// <summary>
        /// not visible in columns dialog, which are only fields that are fixed in the code
        /// </summary>
        public static readonly List<DeviceColumn> FixedFields = new List<DeviceColumn>()
        {
            new DeviceColumn("IsWaitState", "", DeviceColumnCategory.Other)
        };

        /// <summary>
        /// Field names that count as required. IsRequiredField compares them exactly, so each entry
        /// must match the FieldName used in AllFields or FixedFields character for character.
        /// </summary>
        public static readonly List<string> RequiredField = new List<string>()
        {
            "MACAddress", "IPAddress", "IsWaitState", "ModelName", "SerialNumber"
        };


        /// its order is as appears on Columns dialog.
        public static List<DeviceColumn> AllFields = new List<DeviceColumn>()
        {
            //basic
            new DeviceColumn("Manufacturer", ElnoVan.Properties.Resources.Index745, DeviceColumnCategory.Basic),
            new DeviceColumn("ModelName", ElnoVan.Properties.Resources.Index746, DeviceColumnCategory.Basic),
            new DeviceColumn("HostName", ElnoVan.Properties.Resources.Index742, DeviceColumnCategory.Basic),
            new DeviceColumn("MACAddress", ElnoVan.Properties.Resources.Index744, DeviceColumnCategory.Basic),
            new DeviceColumn("IPAddress", ElnoVan.Properties.Resources.Index743, DeviceColumnCategory.Basic),
            new DeviceColumn("SerialNumber", ElnoVan.Properties.Resources.Index747, DeviceColumnCategory.Basic),
            new DeviceColumn("Memory", ElnoVan.Properties.Resources.Index748, DeviceColumnCategory.Basic),
            new DeviceColumn("DisplayFirmwareVersion", ElnoVan.Properties.Resources.Index756, DeviceColumnCategory.Basic),
            new DeviceColumn("LatestFirmwareVersion", ElnoVan.Properties.Resources.Index1919, DeviceColumnCategory.Basic),
            new DeviceColumn("LicenseAuthenticationGroupPrintStatus", ElnoVan.Properties.Resources.ADMIN_LICENSE_PRINTSETS, DeviceColumnCategory.Basic),
            new DeviceColumn("LicenseAuthenticationRedRemovalScanStatus", ElnoVan.Properties.Resources.ADMIN_LICENSE_RED_ERASER, DeviceColumnCategory.Basic),
            new DeviceColumn("LicenseAuthenticationSearchablePDFStatus", ElnoVan.Properties.Resources.ADMIN_LICENSE_OCR, DeviceColumnCategory.Basic),
            new DeviceColumn("LicenseAuthenticationIPFaxStatus", ElnoVan.Properties.Resources.ADMIN_LICENSE_IPFAX, DeviceColumnCategory.Basic),
            new DeviceColumn("OpenPlatformActivation", ElnoVan.Properties.Resources.Index1858, DeviceColumnCategory.Basic),
            new DeviceColumn("LocalAuthenticationActivation", ElnoVan.Properties.Resources.Index2361, DeviceColumnCategory.Basic),
            new DeviceColumn("ScannerLocalAuthenticationActivation", ElnoVan.Properties.Resources.PANE_AUTHFUNCSETTINGS, DeviceColumnCategory.Basic),
            new DeviceColumn("Status", ElnoVan.Properties.Resources.Index750, DeviceColumnCategory.Basic),
            new DeviceColumn("ConnectionMethod", ElnoVan.Properties.Resources.Index1921, DeviceColumnCategory.Basic),
            new DeviceColumn("SNMPVersion", ElnoVan.Properties.Resources.Index2841, DeviceColumnCategory.Basic),
            new DeviceColumn("AcquiredDate", ElnoVan.Properties.Resources.Index1282, DeviceColumnCategory.Basic),
            new DeviceColumn("ConsumablesDate", ElnoVan.Properties.Resources.Index895, DeviceColumnCategory.Basic),
            new DeviceColumn("Department", ElnoVan.Properties.Resources.Index753, DeviceColumnCategory.Basic),
            new DeviceColumn("Location", ElnoVan.Properties.Resources.Index754, DeviceColumnCategory.Basic),
            new DeviceColumn("Remark", ElnoVan.Properties.Resources.Index755, DeviceColumnCategory.Basic),
            new DeviceColumn("Remark2", ElnoVan.Properties.Resources.Index1961, DeviceColumnCategory.Basic),

            new DeviceColumn("CyanInkTonerRemaining", ElnoVan.Properties.Resources.Index758, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanInkRemainingC2", ElnoVan.Properties.Resources.Index760, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanInkTonerReplacements", ElnoVan.Properties.Resources.Index761, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanInkReplacementsC2", ElnoVan.Properties.Resources.Index763, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaInkTonerRemaining", ElnoVan.Properties.Resources.Index765, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaInkRemainingC2", ElnoVan.Properties.Resources.Index767, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaInkTonerReplacements", ElnoVan.Properties.Resources.Index768, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaInkReplacementsC2", ElnoVan.Properties.Resources.Index770, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowInkTonerRemaining", ElnoVan.Properties.Resources.Index772, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowInkRemainingC2", ElnoVan.Properties.Resources.Index774, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowInkTonerReplacements", ElnoVan.Properties.Resources.Index775, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowInkReplacementsC2", ElnoVan.Properties.Resources.Index777, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackInkTonerRemaining", ElnoVan.Properties.Resources.Index779, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackInkRemainingC2", ElnoVan.Properties.Resources.Index781, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackInkTonerReplacements", ElnoVan.Properties.Resources.Index782, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackInkReplacementsC2", ElnoVan.Properties.Resources.Index784, DeviceColumnCategory.Supplies),
            new DeviceColumn("OrangeInkRemaining", ElnoVan.Properties.Resources.Index786, DeviceColumnCategory.Supplies),
            new DeviceColumn("OrangeInkRemainingC2", ElnoVan.Properties.Resources.Index2862, DeviceColumnCategory.Supplies),
            new DeviceColumn("OrangeInkReplacements", ElnoVan.Properties.Resources.Index787, DeviceColumnCategory.Supplies),
            new DeviceColumn("OrangeInkReplacementsC2", ElnoVan.Properties.Resources.Index2864, DeviceColumnCategory.Supplies),
            new DeviceColumn("GreenInkRemaining", ElnoVan.Properties.Resources.Index789, DeviceColumnCategory.Supplies),
            new DeviceColumn("GreenInkReplacements", ElnoVan.Properties.Resources.Index790, DeviceColumnCategory.Supplies),
            new DeviceColumn("WhiteInkRemaining", ElnoVan.Properties.Resources.Index792, DeviceColumnCategory.Supplies),
            new DeviceColumn("WhiteInkRemainingC2", ElnoVan.Properties.Resources.Index794, DeviceColumnCategory.Supplies),
            new DeviceColumn("WhiteInkReplacements", ElnoVan.Properties.Resources.Index795, DeviceColumnCategory.Supplies),
            new DeviceColumn("WhiteInkReplacementsC2", ElnoVan.Properties.Resources.Index797, DeviceColumnCategory.Supplies),
            new DeviceColumn("RedInkRemaining", ElnoVan.Properties.Resources.Index799, DeviceColumnCategory.Supplies),
            new DeviceColumn("RedInkReplacements", ElnoVan.Properties.Resources.Index800, DeviceColumnCategory.Supplies),
            new DeviceColumn("VioletInkRemaining", ElnoVan.Properties.Resources.Index802, DeviceColumnCategory.Supplies),
            new DeviceColumn("VioletInkRemainingC2", ElnoVan.Properties.Resources.Index2866, DeviceColumnCategory.Supplies),
            new DeviceColumn("VioletInkReplacements", ElnoVan.Properties.Resources.Index803, DeviceColumnCategory.Supplies),
            new DeviceColumn("VioletInkReplacementsC2", ElnoVan.Properties.Resources.Index2868, DeviceColumnCategory.Supplies),
            new DeviceColumn("GlossOptimizerInkRemaining", ElnoVan.Properties.Resources.Index805, DeviceColumnCategory.Supplies),
            new DeviceColumn("GlossOptimizerInkReplacements", ElnoVan.Properties.Resources.Index806, DeviceColumnCategory.Supplies),
            new DeviceColumn("MetallicSilverInkRemaining", ElnoVan.Properties.Resources.Index808, DeviceColumnCategory.Supplies),
            new DeviceColumn("MetallicSilverInkReplacements", ElnoVan.Properties.Resources.Index809, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightCyanInkRemaining", ElnoVan.Properties.Resources.Index811, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightCyanInkRemainingC2", ElnoVan.Properties.Resources.Index2589, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightCyanInkReplacements", ElnoVan.Properties.Resources.Index813, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightCyanInkReplacementsC2", ElnoVan.Properties.Resources.Index2591, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightMagentaInkRemaining", ElnoVan.Properties.Resources.Index814, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightMagentaInkRemainingC2", ElnoVan.Properties.Resources.Index2593, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightMagentaInkReplacements", ElnoVan.Properties.Resources.Index815, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightMagentaInkReplacementsC2", ElnoVan.Properties.Resources.Index2595, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightBlackInkRemaining", ElnoVan.Properties.Resources.Index817, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightBlackInkReplacements", ElnoVan.Properties.Resources.Index818, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightLightBlackInkRemaining", ElnoVan.Properties.Resources.Index820, DeviceColumnCategory.Supplies),
            new DeviceColumn("LightLightBlackInkReplacements", ElnoVan.Properties.Resources.Index821, DeviceColumnCategory.Supplies),
            new DeviceColumn("MiddleLightBlackInkRemaining", ElnoVan.Properties.Resources.Index1326, DeviceColumnCategory.Supplies),
            new DeviceColumn("MiddleLightBlackInkReplacements", ElnoVan.Properties.Resources.Index1327, DeviceColumnCategory.Supplies),
            new DeviceColumn("MatteBlackInkRemaining", ElnoVan.Properties.Resources.Index823, DeviceColumnCategory.Supplies),
            new DeviceColumn("MatteBlackInkRemainingC2", ElnoVan.Properties.Resources.Index825, DeviceColumnCategory.Supplies),
            new DeviceColumn("MatteBlackInkReplacements", ElnoVan.Properties.Resources.Index826, DeviceColumnCategory.Supplies),
            new DeviceColumn("MatteBlackInkReplacementsC2", ElnoVan.Properties.Resources.Index828, DeviceColumnCategory.Supplies),
            new DeviceColumn("PhotoBlackInkRemaining", ElnoVan.Properties.Resources.Index830, DeviceColumnCategory.Supplies),
            new DeviceColumn("PhotoBlackInkRemainingC2", ElnoVan.Properties.Resources.Index832, DeviceColumnCategory.Supplies),
            new DeviceColumn("PhotoBlackInkReplacements", ElnoVan.Properties.Resources.Index833, DeviceColumnCategory.Supplies),
            new DeviceColumn("PhotoBlackInkReplacementsC2", ElnoVan.Properties.Resources.Index835, DeviceColumnCategory.Supplies),
            new DeviceColumn("VividMagentaInkRemaining", ElnoVan.Properties.Resources.Index837, DeviceColumnCategory.Supplies),
            new DeviceColumn("VividMagentaInkReplacements", ElnoVan.Properties.Resources.Index838, DeviceColumnCategory.Supplies),
            new DeviceColumn("VividLightMagentaInkRemaining", ElnoVan.Properties.Resources.Index840, DeviceColumnCategory.Supplies),
            new DeviceColumn("VividLightMagentaInkReplacements", ElnoVan.Properties.Resources.Index841, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlueInkRemaining", ElnoVan.Properties.Resources.Index843, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlueInkReplacements", ElnoVan.Properties.Resources.Index844, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentPinkInkRemaining", ElnoVan.Properties.Resources.Index2504, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentPinkInkRemainingC2", ElnoVan.Properties.Resources.Index2851, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentPinkInkReplacements", ElnoVan.Properties.Resources.Index2505, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentPinkInkReplacementsC2", ElnoVan.Properties.Resources.Index2853, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentYellowInkRemaining", ElnoVan.Properties.Resources.Index2508, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentYellowInkRemainingC2", ElnoVan.Properties.Resources.Index2855, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentYellowInkReplacements", ElnoVan.Properties.Resources.Index2509, DeviceColumnCategory.Supplies),
            new DeviceColumn("FluorescentYellowInkReplacementsC2", ElnoVan.Properties.Resources.Index2857, DeviceColumnCategory.Supplies),
            new DeviceColumn("DeepBlueInkRemaining", ElnoVan.Properties.Resources.Index2596, DeviceColumnCategory.Supplies),
            new DeviceColumn("DeepBlueInkReplacements", ElnoVan.Properties.Resources.Index2597, DeviceColumnCategory.Supplies),
            new DeviceColumn("HighDensityBlackInkRemaining", ElnoVan.Properties.Resources.Index2599, DeviceColumnCategory.Supplies),
            new DeviceColumn("HighDensityBlackInkRemainingC2", ElnoVan.Properties.Resources.Index2601, DeviceColumnCategory.Supplies),
            new DeviceColumn("HighDensityBlackInkReplacements", ElnoVan.Properties.Resources.Index2602, DeviceColumnCategory.Supplies),
            new DeviceColumn("HighDensityBlackInkReplacementsC2", ElnoVan.Properties.Resources.Index2604, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanPhotoconductorRemaining", ElnoVan.Properties.Resources.Index850, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanPhotoconductorReplacements", ElnoVan.Properties.Resources.Index851, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaPhotoconductorRemaining", ElnoVan.Properties.Resources.Index852, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaPhotoconductorReplacements", ElnoVan.Properties.Resources.Index853, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowPhotoconductorRemaining", ElnoVan.Properties.Resources.Index854, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowPhotoconductorReplacements", ElnoVan.Properties.Resources.Index855, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackPhotoconductorRemaining", ElnoVan.Properties.Resources.Index856, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackPhotoconductorReplacements", ElnoVan.Properties.Resources.Index857, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransferUnitRemaining", ElnoVan.Properties.Resources.Index858, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransferUnitReplacements", ElnoVan.Properties.Resources.Index859, DeviceColumnCategory.Supplies),
            new DeviceColumn("SecondTransferUnitRemaining", ElnoVan.Properties.Resources.Index860, DeviceColumnCategory.Supplies),
            new DeviceColumn("SecondTransferUnitReplacements", ElnoVan.Properties.Resources.Index861, DeviceColumnCategory.Supplies),
            new DeviceColumn("FuserUnitRemaining", ElnoVan.Properties.Resources.Index862, DeviceColumnCategory.Supplies),
            new DeviceColumn("FuserUnitReplacements", ElnoVan.Properties.Resources.Index863, DeviceColumnCategory.Supplies),
            new DeviceColumn("WasteTonerBoxRemaining", ElnoVan.Properties.Resources.Index864, DeviceColumnCategory.Supplies),
            new DeviceColumn("WasteTonerBoxReplacements", ElnoVan.Properties.Resources.Index865, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransferBeltRemaining", ElnoVan.Properties.Resources.Index866, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransferBeltReplacements", ElnoVan.Properties.Resources.Index867, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit1Remaining", ElnoVan.Properties.Resources.Index868, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit1Replacements", ElnoVan.Properties.Resources.Index869, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit2Remaining", ElnoVan.Properties.Resources.Index870, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit2Replacements", ElnoVan.Properties.Resources.Index871, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit3Remaining", ElnoVan.Properties.Resources.Index872, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceBoxUnit3Replacements", ElnoVan.Properties.Resources.Index873, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller1Remaining", ElnoVan.Properties.Resources.Index874, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller1Replacements", ElnoVan.Properties.Resources.Index875, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller2Remaining", ElnoVan.Properties.Resources.Index876, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller2Replacements", ElnoVan.Properties.Resources.Index877, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller3Remaining", ElnoVan.Properties.Resources.Index878, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller3Replacements", ElnoVan.Properties.Resources.Index879, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller4Remaining", ElnoVan.Properties.Resources.Index880, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller4Replacements", ElnoVan.Properties.Resources.Index881, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller5Remaining", ElnoVan.Properties.Resources.Index2688, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRoller5Replacements", ElnoVan.Properties.Resources.Index2689, DeviceColumnCategory.Supplies),
            new DeviceColumn("CleaningRemaining", ElnoVan.Properties.Resources.Index882, DeviceColumnCategory.Supplies),
            new DeviceColumn("CleaningRemainingC2", ElnoVan.Properties.Resources.Index2585, DeviceColumnCategory.Supplies),
            new DeviceColumn("CleaningReplacements", ElnoVan.Properties.Resources.Index883, DeviceColumnCategory.Supplies),
            new DeviceColumn("CleaningReplacementsC2", ElnoVan.Properties.Resources.Index2587, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceLiquidRemaining", ElnoVan.Properties.Resources.Index2606, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceLiquidRemainingC2", ElnoVan.Properties.Resources.Index2618, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceLiquidReplacements", ElnoVan.Properties.Resources.Index2613, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceLiquidReplacementsC2", ElnoVan.Properties.Resources.Index2620,DeviceColumnCategory.Supplies),
            new DeviceColumn("OptimizerRemaining", ElnoVan.Properties.Resources.Index2608, DeviceColumnCategory.Supplies),
            new DeviceColumn("OptimizerRemainingC2", ElnoVan.Properties.Resources.Index2611, DeviceColumnCategory.Supplies),
            new DeviceColumn("OptimizerReplacements", ElnoVan.Properties.Resources.Index2614, DeviceColumnCategory.Supplies),
            new DeviceColumn("OptimizerReplacementsC2", ElnoVan.Properties.Resources.Index2616, DeviceColumnCategory.Supplies),
            new DeviceColumn("RearASFRollerRemaining", ElnoVan.Properties.Resources.Index1899, DeviceColumnCategory.Supplies),
            new DeviceColumn("RearASFRollerReplacements", ElnoVan.Properties.Resources.Index1900, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanDevelopingUnitRemaining", ElnoVan.Properties.Resources.Index1891, DeviceColumnCategory.Supplies),
            new DeviceColumn("CyanDevelopingUnitReplacements", ElnoVan.Properties.Resources.Index1892, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaDevelopingUnitRemaining", ElnoVan.Properties.Resources.Index1893, DeviceColumnCategory.Supplies),
            new DeviceColumn("MagentaDevelopingUnitReplacements", ElnoVan.Properties.Resources.Index1894, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowDevelopingUnitRemaining", ElnoVan.Properties.Resources.Index1895, DeviceColumnCategory.Supplies),
            new DeviceColumn("YellowDevelopingUnitReplacements", ElnoVan.Properties.Resources.Index1896, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackDevelopingUnitRemaining", ElnoVan.Properties.Resources.Index1897, DeviceColumnCategory.Supplies),
            new DeviceColumn("BlackDevelopingUnitReplacements", ElnoVan.Properties.Resources.Index1898, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRollerHCRemaining", ElnoVan.Properties.Resources.Index2106, DeviceColumnCategory.Supplies),
            new DeviceColumn("MaintenanceRollerHCReplacements", ElnoVan.Properties.Resources.Index2107, DeviceColumnCategory.Supplies),
            new DeviceColumn("ADFRollerRemaining", ElnoVan.Properties.Resources.Index2108, DeviceColumnCategory.Supplies),
            new DeviceColumn("ADFRollerReplacements", ElnoVan.Properties.Resources.Index2109, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransportBeltRemaining", ElnoVan.Properties.Resources.Index2112, DeviceColumnCategory.Supplies),
            new DeviceColumn("TransportBeltReplacements", ElnoVan.Properties.Resources.Index2113, DeviceColumnCategory.Supplies),

            new DeviceColumn("TotalPages", ElnoVan.Properties.Resources.Index885, DeviceColumnCategory.Counter),
            new DeviceColumn("MonoPages", ElnoVan.Properties.Resources.Index887, DeviceColumnCategory.Counter),
            new DeviceColumn("ColorPages", ElnoVan.Properties.Resources.Index886, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalCoverage", ElnoVan.Properties.Resources.Index888, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalLines", ElnoVan.Properties.Resources.Index2512, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalPrintLength", ElnoVan.Properties.Resources.Index889, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalScanCount", ElnoVan.Properties.Resources.Index1882, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalMonoScanCount", ElnoVan.Properties.Resources.Index1883, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalColorScanCount", ElnoVan.Properties.Resources.Index1884, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalScanPages", ElnoVan.Properties.Resources.Index1971, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalMonoScanPages", ElnoVan.Properties.Resources.Index1972, DeviceColumnCategory.Counter),
            new DeviceColumn("TotalColorScanPages", ElnoVan.Properties.Resources.Index1973, DeviceColumnCategory.Counter),
        };
    }

    /// <summary>
    /// preset view is from a fixed template, while custom view is a copy of current preset view.
    /// </summary>
    public class PresetViewDataList : ObservableCollection<PresetViewData>
    {
        /// <summary>
        /// Threshold reported by IsFull. Neither Add nor the constructors check it, so callers must
        /// ask IsFull before adding, and the copy constructor reproduces a source that already
        /// exceeds it.
        /// </summary>
        public const int MaxCount = 256;
        /// <summary>
        /// Starts empty with no default view, so GetDefaultView returns null until views are added
        /// and SetDefaultViewID is called.
        /// </summary>
        public PresetViewDataList()
            : base()
        {
        }

        /// <summary>
        /// Builds a separate list holding a new PresetViewData made from each item of original, in
        /// the same order, so adding or removing views in one list does not touch the other. The
        /// default flag is then re-applied by ID. If original's default is "MyView", the copy flags
        /// its own "MyView"; if original has no default, the copy falls back to "BasicView" or ends
        /// with none. A null original throws on enumeration.
        /// </summary>
        public PresetViewDataList(PresetViewDataList original)
        {
            foreach (PresetViewData data in original)
            {
                // Each item goes through PresetViewData's copy constructor, so the new list holds
                // distinct objects from original's.
                Add(new PresetViewData(data));
            }

            // Runs after every item has been added, because SetDefaultViewID can flag only views
            // already in the list. Calling it first would find nothing and leave the copy without
            // a default.
            SetDefaultViewID(original.GetDefaultViewID());
        }

        /// <summary>
        /// Returns the last view whose Name equals name, because the loop keeps going after a hit
        /// and overwrites ret. With two views named "Sales", the later one is returned; with no
        /// match the result is null.
        /// </summary>
        public PresetViewData GetByName(string name)
        {
            PresetViewData ret = null;
            foreach (PresetViewData data in this)
            {
                // Uses ==, so the match is exact and case-sensitive, and a null name matches a
                // view whose Name is null.
                if (name == data.Name)
                {
                    ret = data;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first view whose ID equals id, stopping at the first hit, unlike GetByName.
        /// SetViewOrder and SetDefaultViewID depend on this lookup, so when IDs are duplicated only
        /// the first view with that ID can be reached by ID.
        /// </summary>
        public PresetViewData GetByID(string id)
        {
            PresetViewData ret = null;
            foreach (PresetViewData data in this)
            {
                if (id == data.ID)
                {
                    ret = data;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// True once Count reaches MaxCount: 255 views gives false, 256 gives true.
        /// </summary>
        public bool IsFull()
        {
            return (MaxCount <= this.Count) ? true : false;
        }

        //ターゲット表示順に並び替えます。
        //https://stackoverflow.com/questions/3636005/reordering-a-wpf-treeview-itemsource-observablecollection-via-clicking-event-bu
        public void SetViewOrder(string[] order)   //具体的には表示順指定は配列で与える
        {
            // An empty list has nothing to reorder, and returning early also skips building the
            // copy. For example, with views A, B, C and order {"C", "X", "A"}, the first pass adds
            // C and then A and skips X. The second pass appends B and reports B's ID, so the
            // result is C, A, B.
            if (Count <= 0)
            {
                return;
            }

            //ソート対象の配列コピーを作成
            PresetViewDataList pdlist = new PresetViewDataList(this);
            // Clearing raises one reset notification to anything bound to the collection, and each
            // later Add raises its own. From here on the list holds the copies made in pdlist, not
            // the previous objects, so references to old views held elsewhere no longer point into
            // this list.
            this.Clear();                                        //配列の中身をクリア

            // The first pass places views in the given order. An ID with no matching view is
            // skipped. An ID listed twice adds the same copy twice, since GetByID returns one
            // object. A null order throws here.
            foreach (string id in order)                               //最新のID一覧を元にして
            {
                PresetViewData pd = pdlist.GetByID(id);
                if (pd != null)
                {
                    Add(pd);                  //クリアした元の配列にAddしていく。
                }
            }

            // The second pass keeps every view the order array did not mention and appends each in
            // its previous relative order, so none is lost. A view whose ID does appear in the
            // array is skipped here even if the first pass could not add it, such as a second view
            // sharing an ID with an earlier one, which GetByID never returns.
            foreach (PresetViewData pd in pdlist)
            {
                // 与えられた最新のID配列に一つもマッチしない場合は、最終的にここに来るので、
                if (-1 == Array.IndexOf(order, pd.ID))
                {
                    // The view is re-added behind all views placed by the first pass.
                    Add(pd);
                    // Passes the unlisted ID to AddToViewOrder on the view settings of the
                    // OptionSettings singleton, so SetViewOrder also changes state outside this
                    // list.
                    OptionSettings.GetInstance().View.AddToViewOrder(pd.ID);
                    // Writes one trace line per appended view, naming its ID.
                    Trace.WriteLine("[CollectError]AddViewOrder(" + pd.ID + ")");
                }
            }
            return;
        }

        /// <summary>
        /// Returns the view IDs in current list order, and an empty list gives an empty array. When
        /// IDs are unique, passing the result back to SetViewOrder keeps the same order and appends
        /// nothing.
        /// </summary>
        public string[] ExportViewOrder()
        {
            List<string> order = new List<string>();
            foreach (PresetViewData pd in this)
            {
                // Each view contributes its ID once per occurrence, so a duplicated ID appears
                // more than once in the array.
                order.Add(pd.ID);
            }
            return order.ToArray();
        }

        /// <summary>
        /// Makes the view with the given ID the default and clears the flag on every other view. A
        /// null id is compared like any other string, so it matches a view whose ID is null.
        /// </summary>
        public void SetDefaultViewID(string id)
        {
            if (GetByID(id) == null)
            {
                //デフォルトの表示ビューIDが設定されていない場合、
                //基本ビューをIDをデフォルトに設定する。
                foreach (PresetViewData pd in this)
                {
                    // Every flag is cleared before the fallback, so a previous default cannot stay
                    // flagged next to BasicView.
                    pd.IsDefault = false;
                }
                // The fallback applies only if a view with exactly the ID "BasicView" exists.
                // Otherwise the list ends with no default and GetDefaultView returns null.
                PresetViewData basic = GetByID("BasicView");
                if (basic != null)
                {
                    basic.IsDefault = true;
                }
                return;
            }

            // Every view is visited, so only the views whose ID equals id end up flagged. With
            // unique IDs that is one view; with duplicates, all of them are flagged and
            // GetDefaultView returns the first.
            foreach (PresetViewData view in this)
            {
                if (view.ID == id)
                {
                    view.IsDefault = true;
                }
                else
                {
                    view.IsDefault = false;
                }
            }
        }

        /// <summary>
        /// Returns the first view with IsDefault set, scanning in list order. It returns null when
        /// no view is flagged, for example on an empty list or after a fallback that found no
        /// "BasicView".
        /// </summary>
        public PresetViewData GetDefaultView()
        {
            foreach (PresetViewData view in this)
            {
                if (view.IsDefault)
                {
                    return view;
                }
            }
            //デフォルト設定のデータがない場合はnullを返す
            return null;
        }

        /// <summary>
        /// Gives the default view's ID, or null when there is none. The copy constructor passes
        /// this value straight to SetDefaultViewID, where null falls back to "BasicView" unless
        /// some view's ID is itself null.
        /// </summary>
        public string GetDefaultViewID()
        {
            PresetViewData ret = GetDefaultView();
            return ret != null ? ret.ID : null;
        }
    }
}
