using System;
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Get Device Capabilities output data class entity.
    /// </summary>
    /// <remarks>
    /// Supported in Version 2.0
    /// </remarks>
    public class GetDeviceCapabilitiesOutputData
    {
        /// <summary>
        /// GetDeviceCapabilitiesOutputData constructor.
        /// </summary>
        public GetDeviceCapabilitiesOutputData()
        {
            // A new instance starts with an empty section object rather than null.
            DeviceCapabilities = new DeviceCapabilitiesSectionData();
        }

        /// <summary>
        /// Get Device Capabilities
        /// </summary>
        public DeviceCapabilitiesSectionData DeviceCapabilities { get; set; }

        /// <summary>
        /// Convert JSON string to Get Device Capabilities output data class entity.
        /// </summary>
        /// <param name="json">JSON-format string</param>
        /// <returns>Get Device Capabilities output data class entity</returns>
        /// <exception cref="MivolixHelloSectionParsingException"></exception>
        public static GetDeviceCapabilitiesOutputData Parse(string json)
        {
            try
            {
                // The output is built before parsing; if parsing fails it is dropped and never
                // returned half filled.
                var output = new GetDeviceCapabilitiesOutputData();
                {
                    // DynamicJson gives dynamic member access, so a missing device_capabilities
                    // member fails only at run time and is caught below.
                    dynamic value = DynamicJson.Parse(json);
                    output.DeviceCapabilities =
                        DeviceCapabilitiesSectionData.Parse(value.device_capabilities.ToString());
                }
                return output;
            }
            catch (Exception e)
            {
                // Every failure, including invalid JSON or a missing section, comes out as one
                // section parsing exception with the cause kept as the inner exception.
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }
    }
}
