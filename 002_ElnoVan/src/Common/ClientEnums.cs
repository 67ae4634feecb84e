// Small enums the client names but no file of the first commit declares; members are the ones its files use.
namespace ElnoVan.Data
{
    // Whether a template was applied to devices or to groups (written to the apply log as its name).
    public enum ApplyUnit
    {
        ApplyDevice,
        ApplyGroup,
    }
}

namespace ElnoVan.ViewModel
{
    // Sent as the schedule's file kind: the agent's FwFileExtensionKind values (004's command line).
    public enum FWFileExtention
    {
        RCX = 0,
        UpKey,
        EFX = 101,
        MOT = 102,
    }

    // FirmwareFileInfo.FileExt of an RCX file.
    public static class UploadFileType
    {
        public const int Normal = (int)FWFileExtention.RCX;
    }

    public enum FWUpScheduleEditMode
    {
        CreateSchedule,
        EditSchedule,
    }

    // FirmwareSchedule.ScheduleMode: the agent's FwUpdateScheduleMode (TYPE_ONCE, TYPE_RECURRENT).
    public enum FWUpScheduleMode
    {
        Once = 0,
        Recurrent = 1,
    }

    public enum GenerateReportMode
    {
        CreateReport,
        EditSchedule,
    }

    public enum ConfigCommand
    {
        Idle,
        Apply,
        Backup,
        Import,
        Duplicate,
    }

    // The two lists of the Configuration view (ConfigTreeView's Templates and Logs items).
    public enum ConfigViewMode
    {
        Templates,
        ConfigLogs,
    }

    // The views' names for a user template (not a preset one): ConfigTemplateData.PresetType.None.
    public static class Preset
    {
        public const ElnoVan.Data.ConfigTemplateData.PresetType OFF = ElnoVan.Data.ConfigTemplateData.PresetType.None;
    }

    public static class TemplateType
    {
        public const ElnoVan.Data.ConfigTemplateData.PresetType USER = ElnoVan.Data.ConfigTemplateData.PresetType.None;
    }

    public enum EditCommand
    {
        Paste,
        Clear,
    }

    // What an acquisition does after collecting: nothing more, the start-up firmware check, or the
    // selected device's firmware comparison.
    public enum AdditionalOperationsMode
    {
        Normal,
        StartUp,
        FWUpdate,
    }

    // State of a request the client follows: done, failed, still running.
    public enum ResultCodeKind
    {
        SUCCEEDED,
        FAILED,
        EXEC,
    }

    // Whether a discovery runs over the discovery settings or for the add-device dialog's address.
    public enum USBSEARCHMODE
    {
        DiscoveryMode,
        AddDeviceMode,
    }

    public enum DeviceColumnCategory
    {
        Basic,
        Supplies,
        Counter,
        Other,
    }

    public enum DeviceCategory
    {
    }
}

namespace ElnoVan.ViewModel.Option
{
    public enum OptionSystemCommand
    {
        SystemBackup,
        SystemRestore,
    }

    public enum MasterPasswordEnterMode
    {
        INIT,
        Confirm,
    }
}

namespace ElnoVan.ViewModel.SubViewModel
{
    public enum UPDATEMODE
    {
        CONFIRM,
    }

    public enum FWUpdateResultCode
    {
        FWUpadateSuccess,
        CancelFWUpdate,
        UserCancelClicked,
    }
}

namespace ElnoVan.Common
{
    // On/off flag of the agent's option and password fields (sent as int).
    public enum FlagSw
    {
        OFF = 0,
        ON = 1,
    }

    // Bits of a device's AdditionalInformation the setting models test: RemotePolling is the agent's
    // UsbConnect bit (006 AdditionalInformationType), a device the agent reaches through the USB agent.
    public enum PollingState
    {
        RemotePolling = 0x2,
    }

    // A device's IP mode as the setting models report it: the agent's DHCPFlag values.
    public enum DhcpModeID
    {
        Off = 0,
        On = 1,
        Unknown = 2,
    }

    // Whether a discovery setting is in use: the int the option settings store (ONOFF values).
    public static class NeedDeviceSearch
    {
        public const int No = (int)ONOFF.OFF;
        public const int Yes = (int)ONOFF.ON;
    }

    // Values of the option settings' refresh timer (TimerSetting.TimerOrDay and its day flags).
    public static class OptionSettingPageRefreshTimer
    {
        public const int TIMER = (int)TimerSetting.UpdateType.UPDATE_BY_TIMER;
        public const int DAY = (int)TimerSetting.UpdateType.UPDATE_BY_DOW;
        public const int ON = (int)ONOFF.ON;
    }

    // On value of the internet-access page's flags (OuterSiteAccess).
    public static class OptionSettingPageInternetAccess
    {
        public const int ON = (int)ONOFF.ON;
    }

    // On value of the device page's flags (DetailSetting).
    public static class OptionSettingPageDevice
    {
        public const int ON = (int)ONOFF.ON;
    }

    // Job-log collection permitted (DataCollection.CollectJobLog).
    public static class OptionSettingPageputLogAccept
    {
        public const int PERMIT = (int)ONOFF.ON;
    }

    // Bits of a device's AdditionalInformation as the client names them (006 AdditionalInformationType).
    public enum EpDeviceAdditionalInformationFlag
    {
        // a network device: its admin password is kept by MAC (NwConnect)
        PasswordCandidate = Mivolix.EDAdmin.ComLib.Dto.Device.AdditionalInformationType.NwConnect,
        // a USB device whose MIB (and MAC) the USB agent reaches (MibAccessViaUsb)
        HasPairingPassword = Mivolix.EDAdmin.ComLib.Dto.Device.AdditionalInformationType.MibAccessViaUsb,
    }
}
