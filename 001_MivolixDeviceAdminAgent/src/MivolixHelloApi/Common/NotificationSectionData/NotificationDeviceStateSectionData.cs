/*
 * Turns a device-state JSON string into a DeviceStateSectionData by reading fields through
 * DynamicJson and translating each lowercase state string into an enum value via the static lookup
 * tables. The public static Parse method is the entry point. A null argument is rejected before
 * parsing starts. Any other failure inside the parse is rethrown as a section-parsing exception
 * that carries the original one.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

#pragma warning disable

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    public class DeviceStateSectionData
    {
        public DeviceStateType Printer { get; set; }
        public DeviceStateType Scanner { get; set; }
        public ScreenStateType Screen { get; set; }
        public string SelectedServer { get; set; }
        public SystemStateType System { get; set; }
        public IEnumerable<SupportedNativeScreenType> AvailableNativeScreens { get; set; }

        /// <summary>
        /// Keys use the default case-sensitive string comparer, so "Idle" instead of "idle" is not
        /// found, and the lookup throws KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<string, DeviceStateType> DeviceStateTypeMap = new Dictionary<string, DeviceStateType>()
        {
            { "idle", DeviceStateType.Idle },
            { "processing", DeviceStateType.Processing },
            { "stopped", DeviceStateType.Stopped }
        };

        static readonly Dictionary<string, ScreenStateType> ScreenStateTypeMap = new Dictionary<string, ScreenStateType>()
        {
            { "browse", ScreenStateType.Browse },
            { "native", ScreenStateType.Native }
        };

        static readonly Dictionary<string, SystemStateType> SystemStateTypeMap = new Dictionary<string, SystemStateType>()
        {
            { "sleep", SystemStateType.Sleep },
            { "wake", SystemStateType.Wake }
        };

        /// <summary>
        /// Maps wire names to native screens. A name outside this table makes the whole Parse fail
        /// rather than being skipped.
        /// </summary>
        static readonly Dictionary<string, SupportedNativeScreenType> SupportedNativeScreenTypeMap = new Dictionary<string, SupportedNativeScreenType>()
        {
            { "home", SupportedNativeScreenType.Home },
            { "mem_print", SupportedNativeScreenType.MemPrint },
            { "fax", SupportedNativeScreenType.Fax },
            { "copy", SupportedNativeScreenType.Copy },
            { "scan", SupportedNativeScreenType.Scan },
            { "scan_to_memory", SupportedNativeScreenType.ScanToMemory },
            { "scan_to_email", SupportedNativeScreenType.ScanToEmail },
            { "scan_to_folder", SupportedNativeScreenType.ScanToFolder },
            { "scan_to_cloud", SupportedNativeScreenType.ScanToCloud },
            { "scan_to_dcp", SupportedNativeScreenType.ScanToDcp },
            { "presets", SupportedNativeScreenType.Presets }
        };
        
        public static DeviceStateSectionData Parse(string jsonData)
        {
            if (jsonData == null)
            {
                // Thrown outside the try block, so null input surfaces as an argument exception,
                // not a parsing exception.
                throw new MivolixHelloApiArgumentException();
            }
            
            try
            {
                var data = new DeviceStateSectionData();
                var parsed = Codeplex.Data.DynamicJson.Parse(jsonData);

                // Printer and scanner are optional and default to None. For example,
                // {"printer":"idle","screen":"native","system":"wake"} yields Printer Idle and
                // Scanner None.
                if (parsed.IsDefined("printer")) {
                    data.Printer = DeviceStateTypeMap[parsed.printer];
                } else {
                    data.Printer = DeviceStateType.None;
                }

                if (parsed.IsDefined("scanner")) {
                    data.Scanner = DeviceStateTypeMap[parsed.scanner];
                } else {
                    data.Scanner = DeviceStateType.None;
                }
                
                // Screen and system have no IsDefined check and go straight through their maps.
                data.Screen = ScreenStateTypeMap[parsed.screen];
                
                data.SelectedServer = parsed.selected_server;

                data.System = SystemStateTypeMap[parsed.system];

                var availableNativeScreens = new List<SupportedNativeScreenType>();
                
                // Items are added in array order, duplicates included. When the key is absent, the
                // list stays empty, so AvailableNativeScreens is never null after a successful
                // Parse.
                if (parsed.IsDefined("available_native_screens")) {
                    foreach(var item in parsed.available_native_screens) {
                        availableNativeScreens.Add(
                            SupportedNativeScreenTypeMap[item]
                        );
                    }
                }
                
                data.AvailableNativeScreens = availableNativeScreens;
            
                return data;
            }
            catch (global::System.Exception e)
            {
                // Unknown enum strings and any other error in the block end up here, wrapped with
                // their message and kept as the inner exception.
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }
    }
}
