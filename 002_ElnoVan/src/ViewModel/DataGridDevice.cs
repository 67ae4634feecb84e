/*
 * Holds one device's values as a row for a data grid, built on ViewModelBase and its
 * RaisePropertyChanged notification. Properties are tagged with InfoType as hardware, user,
 * supplies or count data. Most are plain auto-properties that raise no notification when assigned.
 * A few are backed by private fields and do notify, some only when the value actually changes. Two
 * getters derive their result: DisplayFirmwareVersion from IsExistLatestFW and FirmwareVersion,
 * and ConsumablesDate from a DeviceDataUtility check run on this row. Highlights holds a list of
 * field names that ClearHighlights and AddHighlights reset and extend, notifying after each call.
 */
using ElnoVan.Common;
using System;
using System.Collections.Generic;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The properties without an InfoType tag are Highlights, the Magenta, Yellow and Black
    /// photoconductor pairs, and maintenance box units 2 and 3; every other property carries one.
    /// </summary>
    public class DataGridDevice : ViewModelBase
    {
        /// <summary>
        /// Backing field for LatestFirmwareVersion; it is written only through that setter, so the
        /// change check and the notification always happen together.
        /// </summary>
        private string _LatestFirmwareVersion;

        private string _DisplayFirmwareVersion;

        /// <summary>
        /// Backing field for IsIpConflict; null, true and false are three distinct states, and null
        /// is the starting one.
        /// </summary>
        private bool? _IsIpConflict;

        /// <summary>
        /// Starts null. ClearHighlights and AddHighlights create the list on first use, so code
        /// reading Highlights must allow for null until one of them, or the setter, has run.
        /// </summary>
        private List<string> _Highlights;

        /// <summary>
        /// Backing field for IPAddress, compared by string value before each assignment.
        /// </summary>
        private string _IPAddress;

        /// <summary>
        /// Keeps the assigned date even while the ConsumablesDate getter is returning null.
        /// </summary>
        private DateTime? _consumablesDate;

        /// <summary>
        /// Backing field for FwCertificateForUse, guarded by the same equality check as IPAddress.
        /// </summary>
        private string _FwCertificateForUse;

        /// <summary>
        /// Auto-properties like this one raise no PropertyChanged when assigned; only the
        /// properties with explicit setters further down notify.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public bool? IsWaitState { get; set; }

        /// <summary>
        /// Read by the DisplayFirmwareVersion getter. Because this is a plain auto-property,
        /// setting it does not by itself raise a notification for DisplayFirmwareVersion.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public bool? IsExistLatestFW { get; set; }

        /// <summary>
        /// The version text that DisplayFirmwareVersion returns, either prefixed or as is; changing
        /// it raises no notification for either property.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public string FirmwareVersion { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public string FirmwareFullVersion { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public string OptionFirmwareVersion { get; set; }

        /// <summary>
        /// ProductID, HardwareType and SoftwareType are long?, wider than the int? used for most
        /// numeric values in this class; null stays distinct from zero.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public long? ProductID { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public long? HardwareType { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public long? SoftwareType { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public string LatestFirmwareVersion
        {
            get
            {
                return _LatestFirmwareVersion;
            }
            set
            {
                // String == compares contents, so assigning an equal string, or null over null,
                // returns without notifying. For example, "1.0" assigned over "1.0" raises
                // nothing.
                if (_LatestFirmwareVersion == value)
                {
                    return;
                }
                _LatestFirmwareVersion = value;
                // The property name is passed as a literal. Renaming the property needs this
                // string changed to match, or bindings listening for the new name never hear of
                // changes.
                RaisePropertyChanged("LatestFirmwareVersion");
            }
        }

        [InfoType(InfoTypes.HardInfo)]
        public string DisplayFirmwareVersion
        {
            // Computed on every read rather than stored, so it reflects the current
            // IsExistLatestFW and FirmwareVersion. Nothing in this class notifies
            // DisplayFirmwareVersion when either of those two changes.
            get
            {
                // Only an explicit true adds the prefix; null and false both fall through to the
                // bare version. For example, true with "2.10" gives NEW_FIRMWARE_TOKEN followed by
                // "2.10", while null with "2.10" gives "2.10".
                if (IsExistLatestFW.HasValue)
                {
                    bool? isExistLatestFW = IsExistLatestFW;
                    if (isExistLatestFW.GetValueOrDefault())
                    {
                        // Concatenating with a null FirmwareVersion yields the token alone rather
                        // than throwing.
                        return EDAConstants.NEW_FIRMWARE_TOKEN + FirmwareVersion;
                    }
                }

                // Returns null when FirmwareVersion is null and no prefix applies.
                return FirmwareVersion;
            }
            set
            {
                _DisplayFirmwareVersion = value;
                // Raising this name makes bindings re-read the getter, which rebuilds the text
                // from the current firmware fields.
                RaisePropertyChanged("DisplayFirmwareVersion");
            }
        }

        [InfoType(InfoTypes.HardInfo)]
        public bool? IsIpConflict
        {
            get
            {
                return _IsIpConflict;
            }
            set
            {
                // There is no equality check here, unlike IPAddress: every assignment, even of the
                // same value, raises a notification.
                _IsIpConflict = value;
                RaisePropertyChanged("IsIpConflict");
            }
        }

        /// <summary>
        /// AdditionalInformation and EnableClientFunction are non-nullable, so they read 0 until
        /// set, unlike the nullable neighbours that read null.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public int AdditionalInformation { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public int EnableClientFunction { get; set; }

        /// <summary>
        /// Replacing the list through this setter notifies. Adding to or removing from the returned
        /// List directly does not, since List raises no change events; mutate through the two
        /// methods below so a notification follows.
        /// </summary>
        public List<string> Highlights
        {
            get
            {
                return _Highlights;
            }
            set
            {
                _Highlights = value;
                RaisePropertyChanged("Highlights");
            }
        }

        public void ClearHighlights()
        {
            // Empties the existing list in place instead of replacing it, so any code holding the
            // same list reference sees it emptied as well. A notification is raised even when the
            // list was already empty.
            if (_Highlights == null)
            {
                _Highlights = new List<string>();
            }
            else
            {
                _Highlights.Clear();
            }
            RaisePropertyChanged("Highlights");
        }

        public void AddHighlights(string fieldName)
        {
            // Creates the list lazily, as ClearHighlights does, so either method can be the first
            // call on a fresh row.
            if (_Highlights == null)
            {
                _Highlights = new List<string>();
            }

            // There is no duplicate check: adding "IPAddress" twice leaves two entries, and a null
            // name is stored as well.
            _Highlights.Add(fieldName);
            // Raises one notification per added name, so highlighting three fields one by one
            // raises three notifications.
            RaisePropertyChanged("Highlights");
        }

        [InfoType(InfoTypes.HardInfo)]
        public DeviceCategory? DevCategory { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public AquiredSystemInfo AquiredSysInfo { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public bool? IsLFP { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public bool? IsIpNotSet { get; set; }

        /// <summary>
        /// UserInfo-tagged properties start here. The tags interleave with HardInfo further down
        /// rather than forming one contiguous block.
        /// </summary>
        [InfoType(InfoTypes.UserInfo)]
        public string DeviceID { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string HostName { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                // Same guard as LatestFirmwareVersion: assigning an unchanged address raises no
                // notification.
                if (_IPAddress == value)
                {
                    return;
                }
                _IPAddress = value;
                RaisePropertyChanged("IPAddress");
            }
        }

        [InfoType(InfoTypes.UserInfo)]
        public string MACAddress { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Manufacturer { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string ModelName { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string SerialNumber { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public int? Memory { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public int? ConnectionMethod { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string SNMPVersion { get; set; }

        /// <summary>
        /// License and activation states are kept as strings, exactly as assigned, with no
        /// notification on change.
        /// </summary>
        [InfoType(InfoTypes.UserInfo)]
        public string LicenseAuthenticationGroupPrintStatus { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string LicenseAuthenticationRedRemovalScanStatus { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string LicenseAuthenticationSearchablePDFStatus { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string LicenseAuthenticationIPFaxStatus { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string OpenPlatformActivation { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string LocalAuthenticationActivation { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string ScannerLocalAuthenticationActivation { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Status { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public DateTime? AcquiredDate { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Department { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Location { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Remark { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string Remark2 { get; set; }

        /// <summary>
        /// DHCP and ENPC are nullable ints tagged HardInfo, although they sit among the UserInfo
        /// properties.
        /// </summary>
        [InfoType(InfoTypes.HardInfo)]
        public int? DHCP { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public int? ENPC { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public bool? IsFailedSetting { get; set; }

        [InfoType(InfoTypes.HardInfo)]
        public bool? IsEffectiveConsumablesDate { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public DateTime? ConsumablesDate
        {
            get
            {
                // Returns the stored date only when DeviceDataUtility.IsGettableConsumablesInfo
                // accepts this row; otherwise the getter yields null, whatever was set. The check
                // runs on every read, so the same stored date can appear or vanish as the row's
                // other values change.
                if (!DeviceDataUtility.IsGettableConsumablesInfo(this))
                {
                    return null;
                }
                return _consumablesDate;
            }
            set
            {
                // The date is stored unconditionally, even when the getter would currently hide
                // it, and no change notification is raised.
                _consumablesDate = value;
            }
        }

        [InfoType(InfoTypes.HardInfo)]
        public int? CertificateKind { get; set; }

        [InfoType(InfoTypes.UserInfo)]
        public string FwCertificateForUse
        {
            get
            {
                return _FwCertificateForUse;
            }
            set
            {
                // Same value guard as IPAddress: an unchanged certificate string returns early
                // without notifying.
                if (_FwCertificateForUse == value)
                {
                    return;
                }
                _FwCertificateForUse = value;
                RaisePropertyChanged("FwCertificateForUse");
            }
        }

        /// <summary>
        /// Supplies values. Each part has a nullable Remaining and Replacements pair, and some
        /// parts add a C2 pair; each value is null until assigned, and none of them notifies.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanInkTonerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanInkTonerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaInkTonerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaInkTonerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowInkTonerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowInkTonerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackInkTonerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackInkTonerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackInkReplacementsC2 { get; set; }

        /// <summary>
        /// From Orange onward the names omit "Toner": OrangeInkRemaining, not
        /// OrangeInkTonerRemaining as with Cyan through Black.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OrangeInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OrangeInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OrangeInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OrangeInkReplacementsC2 { get; set; }

        /// <summary>
        /// Green has only a single Remaining and Replacements pair with no C2 pair, unlike Orange
        /// above; Red below is the same.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? GreenInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? GreenInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WhiteInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WhiteInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WhiteInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WhiteInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? RedInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? RedInkReplacements { get; set; }

        /// <summary>
        /// Violet returns to the four-property layout, with C2 variants of both values.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VioletInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VioletInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VioletInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VioletInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? GlossOptimizerInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? GlossOptimizerInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MetallicSilverInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MetallicSilverInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightCyanInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightCyanInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightCyanInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightCyanInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightMagentaInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightMagentaInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightMagentaInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightMagentaInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightBlackInkReplacements { get; set; }

        /// <summary>
        /// LightLightBlack, like LightBlack above it, has a single pair and no C2 variants.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightLightBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? LightLightBlackInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MatteBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MatteBlackInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MatteBlackInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MatteBlackInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? PhotoBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? PhotoBlackInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? PhotoBlackInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? PhotoBlackInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VividMagentaInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VividMagentaInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VividLightMagentaInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? VividLightMagentaInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlueInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlueInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MiddleLightBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MiddleLightBlackInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentPinkInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentPinkInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentPinkInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentPinkInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentYellowInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentYellowInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentYellowInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FluorescentYellowInkReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? DeepBlueInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? DeepBlueInkReplacements { get; set; }

        /// <summary>
        /// HighDensityBlack lists its plain pair first and its C2 pair after, the same order as the
        /// light colours above.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? HighDensityBlackInkRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? HighDensityBlackInkReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? HighDensityBlackInkRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? HighDensityBlackInkReplacementsC2 { get; set; }

        /// <summary>
        /// Only the cyan photoconductor pair carries the SuppliesInfo tag; the magenta, yellow and
        /// black pairs below have none.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanPhotoconductorRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanPhotoconductorReplacements { get; set; }

        /// <summary>
        /// This pair and the next two colours are untagged, so any selection of properties by
        /// InfoType leaves them out.
        /// </summary>
        public int? MagentaPhotoconductorRemaining { get; set; }

        public int? MagentaPhotoconductorReplacements { get; set; }

        public int? YellowPhotoconductorRemaining { get; set; }

        public int? YellowPhotoconductorReplacements { get; set; }

        public int? BlackPhotoconductorRemaining { get; set; }

        public int? BlackPhotoconductorReplacements { get; set; }

        /// <summary>
        /// The transfer, fuser, waste box and belt values each form a tagged Remaining and
        /// Replacements pair with no C2 variant.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransferUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransferUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? SecondTransferUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? SecondTransferUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FuserUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? FuserUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WasteTonerBoxRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? WasteTonerBoxReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransferBeltRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransferBeltReplacements { get; set; }

        /// <summary>
        /// Unit 1 is tagged; units 2 and 3 below are not.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceBoxUnit1Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceBoxUnit1Replacements { get; set; }

        /// <summary>
        /// Untagged, like the magenta, yellow and black photoconductor pairs.
        /// </summary>
        public int? MaintenanceBoxUnit2Remaining { get; set; }

        public int? MaintenanceBoxUnit2Replacements { get; set; }

        public int? MaintenanceBoxUnit3Remaining { get; set; }

        public int? MaintenanceBoxUnit3Replacements { get; set; }

        /// <summary>
        /// Rollers 1 to 5 and HC each have a tagged Remaining and Replacements pair.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller1Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller1Replacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller2Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller2Replacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller3Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller3Replacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller4Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller4Replacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller5Remaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRoller5Replacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRollerHCRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceRollerHCReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? ADFRollerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? ADFRollerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? RearASFRollerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? RearASFRollerReplacements { get; set; }

        /// <summary>
        /// The developing units follow the same pattern for cyan, magenta, yellow and black, all
        /// tagged, unlike the photoconductors.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanDevelopingUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CyanDevelopingUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaDevelopingUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MagentaDevelopingUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowDevelopingUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? YellowDevelopingUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackDevelopingUnitRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? BlackDevelopingUnitReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? InternalFilterRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? InternalFilterReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransportBeltRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? TransportBeltReplacements { get; set; }

        /// <summary>
        /// Cleaning, MaintenanceLiquid and Optimizer each carry both a plain pair and a C2 pair.
        /// </summary>
        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CleaningRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CleaningReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CleaningRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? CleaningReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceLiquidRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceLiquidReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceLiquidRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? MaintenanceLiquidReplacementsC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OptimizerRemaining { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OptimizerReplacements { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OptimizerRemainingC2 { get; set; }

        [InfoType(InfoTypes.SuppliesInfo)]
        public int? OptimizerReplacementsC2 { get; set; }

        /// <summary>
        /// Counter values, tagged Count. Like the supplies, they are nullable and notify nothing
        /// when set.
        /// </summary>
        [InfoType(InfoTypes.Count)]
        public int? TotalPages { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? MonoPages { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? ColorPages { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalCoverage { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalPrintLength { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalLines { get; set; }

        /// <summary>
        /// Scan counters come in two kinds, Count and Pages, each split into total, mono and
        /// colour.
        /// </summary>
        [InfoType(InfoTypes.Count)]
        public int? TotalScanCount { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalMonoScanCount { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalColorScanCount { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalScanPages { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalMonoScanPages { get; set; }

        [InfoType(InfoTypes.Count)]
        public int? TotalColorScanPages { get; set; }
    }
}
