/*
 * Describes a screen change for the device. The action field says whether a native screen or a
 * browser page is shown, and page_url or native_screen names the target. The constructor adds
 * page_url and native_screen to the inherited OptionalParameters but not action. SetAction and
 * SetNativeScreen convert enum values through static maps, while page_url is assigned directly.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class ChangescreenData : MivolixHelloApiData
    {
        public ChangescreenData()
            :base()
        {
            OptionalParameters.Add("page_url");
            OptionalParameters.Add("native_screen");
        }
        
        public string action { get; set; }
        public string page_url { get; set; }
        public string native_screen { get; set; }
        
        
        private static readonly Dictionary<ScreenStateType, string> ScreenStateMap = new Dictionary<ScreenStateType, string>
        {
            {ScreenStateType.Native, "native"},
            {ScreenStateType.Browse, "browse"},
        };

        private static readonly Dictionary<SupportedNativeScreenType, string> SupportedNativeScreenTypeMap = new Dictionary<SupportedNativeScreenType, string>
        {
            {SupportedNativeScreenType.Home, "home"},
            {SupportedNativeScreenType.MemPrint, "mem_print"},
            {SupportedNativeScreenType.Fax, "fax"},
            {SupportedNativeScreenType.Copy, "copy"},
            {SupportedNativeScreenType.Scan, "scan"},
            {SupportedNativeScreenType.ScanToMemory, "scan_to_memory"},
            {SupportedNativeScreenType.ScanToEmail, "scan_to_email"},
            {SupportedNativeScreenType.ScanToFolder, "scan_to_folder"},
            {SupportedNativeScreenType.ScanToCloud, "scan_to_cloud"},
            {SupportedNativeScreenType.ScanToDcp, "scan_to_dcp"},
            {SupportedNativeScreenType.Presets, "presets"},
        };
        
        public void SetAction(ScreenStateType action)
        {
            // ScreenStateType.Browse gives "browse"; a value with no entry throws
            // KeyNotFoundException.
            this.action = ScreenStateMap[action];
        }

        public void SetNativeScreen(SupportedNativeScreenType screenType)
        {
            // ScanToEmail stores "scan_to_email". This call does not set action, so
            // SetAction(ScreenStateType.Native) has to be called separately.
            native_screen = SupportedNativeScreenTypeMap[screenType];
        }
    }

}
