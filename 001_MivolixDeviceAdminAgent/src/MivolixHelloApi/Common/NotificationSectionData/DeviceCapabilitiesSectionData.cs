/*
 * Converts a device capabilities JSON report into a typed object. Parse reads it with DynamicJson,
 * normalizes version strings through MivolixHelloApiHelper, and turns string tokens into enum
 * values through three static lookup tables. Optional keys get defaults: an empty native screen
 * list, the Mfp category, and the report's own platform version as the supported list. Any
 * exception raised while parsing, including an unknown token, reaches the caller as
 * MivolixHelloSectionParsingException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Codeplex.Data;

using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    public class DeviceCapabilitiesSectionData
    {
        public string SerialNumber { get; set; }
        public string ConfigTag { get; set; }
        public string PlatformVersion { get; set; }
        public string FirmwareVersion { get; set; }
        public string SettingLaunguage { get; set; }
        public int ScreenHorizontalPixel { get; set; }
        public int ScreenVerticalPixel { get; set; }
        public int ScreenHorizontalMicrons { get; set; }
        public int ScreenVerticalMicrons { get; set; }
        public IEnumerable<AvailableFunction> SupportingFunctions { get; set; }
        public IEnumerable<SupportedNativeScreenType> SupportedNativeScreens { get; set; }
        public DeviceCategoryType DeviceCategory { get; set; }
        public string SupportedPlatformVersions { get; set; }

        /// <summary>
        /// Keys must match the report's tokens exactly. The Dictionary indexer throws
        /// KeyNotFoundException for an unlisted token, and Parse turns that into a parsing
        /// exception, so a new function needs an entry here before devices report it.
        /// </summary>
        private static readonly Dictionary<string, AvailableFunction> FunctionsMap = new Dictionary<string, AvailableFunction>
        {
            { "copy", AvailableFunction.Copy },
            { "scan", AvailableFunction.Scan },
            { "fax", AvailableFunction.Fax },
            { "mem_print", AvailableFunction.MemPrint },
            { "color_print", AvailableFunction.ColorPrint },
            { "com_print", AvailableFunction.ComPrint }
        };

        /// <summary>
        /// Lookup for device_category; an unlisted category makes Parse fail rather than fall back
        /// to the default.
        /// </summary>
        private static readonly Dictionary<string, DeviceCategoryType> DeviceCategoryTypeMap = new Dictionary<string, DeviceCategoryType>
        {
            { "mfp", DeviceCategoryType.Mfp },
            { "sfp", DeviceCategoryType.Sfp },
            { "scanner", DeviceCategoryType.Scanner }
        };

        /// <summary>
        /// Several keys repeat those in FunctionsMap but map to a separate enum. An unknown screen
        /// token also fails the whole parse.
        /// </summary>
        private static readonly Dictionary<string, SupportedNativeScreenType> SupportedNativeScreenTypeMap = new Dictionary<string, SupportedNativeScreenType>
        {
            { "home",  SupportedNativeScreenType.Home},
            { "mem_print",  SupportedNativeScreenType.MemPrint},
            { "fax",  SupportedNativeScreenType.Fax},
            { "copy",  SupportedNativeScreenType.Copy},
            { "scan",  SupportedNativeScreenType.Scan},
            { "scan_to_memory",  SupportedNativeScreenType.ScanToMemory},
            { "scan_to_email",  SupportedNativeScreenType.ScanToEmail},
            { "scan_to_folder",  SupportedNativeScreenType.ScanToFolder},
            { "scan_to_cloud",  SupportedNativeScreenType.ScanToCloud},
            { "scan_to_dcp",  SupportedNativeScreenType.ScanToDcp},
            { "presets",  SupportedNativeScreenType.Presets}
        };

        /// <summary>
        /// Builds the section from the report JSON, or throws MivolixHelloSectionParsingException;
        /// a partially filled object is never returned.
        /// </summary>
        public static DeviceCapabilitiesSectionData Parse(string jsonData)
        {
            try
            {
                DeviceCapabilitiesSectionData retval = new DeviceCapabilitiesSectionData();
                dynamic parsed = DynamicJson.Parse(jsonData);
                // The platform version is checked first, so a null or empty normalized result
                // stops parsing before any other field is read.
                string platformVerStr = MivolixHelloApiHelper.NormalizedPlatformVersionString(parsed.platform_version);
                if (String.IsNullOrEmpty(platformVerStr))
                {
                    // The outer catch also catches this exception and wraps it again with the same
                    // message, so callers find it as the InnerException.
                    throw new MivolixHelloSectionParsingException("PlatformVersionIsInvalidFormat");
                }

                retval.SerialNumber = parsed.device_id;
                retval.ConfigTag = parsed.config_tag;
                retval.PlatformVersion = platformVerStr;
                retval.FirmwareVersion = parsed.firmware_version;
                retval.SettingLaunguage = parsed.setting_language;
                // The explicit cast converts the dynamic JSON number to int; a fractional value
                // loses its fractional part.
                retval.ScreenHorizontalPixel = (int)parsed.screen_horizontal_pixel;
                retval.ScreenVerticalPixel = (int)parsed.screen_vertical_pixel;
                retval.ScreenHorizontalMicrons = (int)parsed.screen_horizontal_microns;
                retval.ScreenVerticalMicrons = (int)parsed.screen_vertical_microns;

                List<AvailableFunction> functions = new List<AvailableFunction>();
                // Unlike the keys checked below with IsDefined, supporting_functions is read
                // without a check, so the report must contain it.
                foreach (string func in parsed.supporting_functions)
                {
                    functions.Add(FunctionsMap[func]);
                }
                retval.SupportingFunctions = functions;

                List<SupportedNativeScreenType> nativeScreens = new List<SupportedNativeScreenType>();
                // When the key is absent, the property is still set to an empty list, never null.
                if (parsed.IsDefined("supported_native_screens"))
                {
                    foreach (string screen in parsed.supported_native_screens)
                    {
                        nativeScreens.Add(SupportedNativeScreenTypeMap[screen]);
                    }
                }
                retval.SupportedNativeScreens = nativeScreens;

                if (parsed.IsDefined("device_category"))
                {
                    retval.DeviceCategory = DeviceCategoryTypeMap[parsed.device_category];
                }
                else
                {
                    // A report without device_category is treated as Mfp.
                    retval.DeviceCategory = DeviceCategoryType.Mfp;
                }

                // Builds a comma-separated string of normalized versions.
                StringBuilder supportedPlatformVersionsBuilder = new StringBuilder();
                if (parsed.IsDefined("supported_platform_versions"))
                {
                    foreach (dynamic supportedPlatformVersion in parsed.supported_platform_versions)
                    {
                        // Entries that normalize to empty are skipped silently, unlike
                        // platform_version above, which fails the parse. Example: entries
                        // normalizing to A, empty and B give "A,B".
                        string normPlatVer = MivolixHelloApiHelper.NormalizedPlatformVersionString(supportedPlatformVersion.ToString());
                        if (!String.IsNullOrEmpty(normPlatVer))
                        {
                            supportedPlatformVersionsBuilder.Append(normPlatVer);
                            supportedPlatformVersionsBuilder.Append(",");
                        }
                    }
                    // Drops the trailing comma. If every entry was skipped, the result is an empty
                    // string and does not fall back to PlatformVersion.
                    if (supportedPlatformVersionsBuilder.Length > 0)
                    {
                        supportedPlatformVersionsBuilder.Remove(supportedPlatformVersionsBuilder.Length - 1, 1);
                    }
                }
                else
                {
                    // With the key absent, the supported list holds only the report's own
                    // normalized platform version.
                    supportedPlatformVersionsBuilder.Append(retval.PlatformVersion);
                }
                retval.SupportedPlatformVersions = supportedPlatformVersionsBuilder.ToString();

                return retval;
            }
            catch (System.Exception ex)
            {
                // Every failure is wrapped here with its message, and the original exception is
                // kept as the inner exception.
                throw new MivolixHelloSectionParsingException(ex.Message, ex);
            }
        }
    }
}
