/*
 * Builds an ordered SNMP credential list from the stored app settings, with the enabled v3 groups
 * first and v1 last, and moves a device's recorded setting to the front. GetAvailableSnmpClient
 * probes the device with that list through SnmpUtilityBase. UpdateUsingSettings records which
 * setting a device used in the same ArrayUsingDeviceId fields that the list builder reads. A
 * separate method derives a Mivolix security password from the device parameter table.
 */
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// SNMP utility for Device admin
    /// </summary>
    public class SnmpUtility
    {
        #region private const method
        /// <summary>
        /// Serialises UpdateUsingSettings, whose remove-then-add steps on the shared arrays must
        /// not interleave.
        /// </summary>
        private static object m_Lock = new object();

        #endregion

        #region method
        /// <summary>
        /// Returns null with BadSnmpVersion when no version is enabled; otherwise details carries
        /// one entry from the probe results of SnmpUtilityBase.
        /// </summary>
        public static Mivolix.Core.SnmpClientVersion2 GetAvailableSnmpClient(string ipAddress, out SnmpResult details, string deviceId = null)
        {
            Argument.CheckIfNull(ipAddress, "ipAddress");

            details = SnmpResult.None;

            // Create param list.
            int usingSettingsIndex;
            List<ISnmpParameters> listParameters = BuildSnmpParamList(deviceId, out usingSettingsIndex);
            // A null or empty list means no SNMP version is enabled at all, which is reported as a bad
            // version rather than a failed connection.
            if (Argument.IsNull(listParameters) || listParameters.Count == 0)
            {
                details = SnmpResult.BadSnmpVersion;
                return null;
            }

            List<SnmpResult> listResult;
            SnmpClientVersion2 client = SnmpUtilityBase.GetAvailableSnmpClient(ipAddress, listParameters, out listResult);

            // On success this reports the last probe result. On failure it reports the first
            // result, or the second when BuildSnmpParamList moved a recorded setting to the head
            // of the list.
            if (client != null)
            {
                int resultIndex = listResult.Count - 1;
                details = listResult[resultIndex];
            }
            else
            {
                int resultIndex = (usingSettingsIndex > 0) ? 1 : 0;
                details = listResult[resultIndex];
            }

            return client;
        }

        /// <summary>
        /// usingSettingsIndex is the list position of the setting whose ArrayUsingDeviceId holds
        /// deviceId, or -1 when none does; if several hold it, the last one scanned wins.
        /// </summary>
        public static List<ISnmpParameters> BuildSnmpParamList(string deviceId, out int usingSettingsIndex)
        {
            List<ISnmpParameters> parameters = new List<ISnmpParameters>();
            usingSettingsIndex = -1;
            var count = 0;

            var setting = DBAccessProcedure.GetAppSetting();

            // Add snmpv3 parameter list.
            if (setting.SNMPv3Settings.UseSNMPv3 == 1)
            {
                foreach (CommonSettingsGroup group in new List<CommonSettingsGroup>(setting.SNMPv3Settings.SNMPv3CommonSettings))
                {
                    string authPassword;
                    string encPassword;
                    AuthenticationUtility.DecryptPassword(group.AuthPassword, out authPassword);
                    AuthenticationUtility.DecryptPassword(group.EncPassword, out encPassword);

                    parameters.Add(new SnmpV3CommonParameters(group.SNMPv3UserName,
                        (V3AuthenticationProtocol)group.AuthAlgorithm, authPassword,
                        (V3PrivacyProtocol)group.EncAlgorithm, encPassword,
                        group.ContextName, group.SettingNo));

                    // count equals this group's position in parameters, since every v3 group adds
                    // exactly one entry.
                    if (group.ArrayUsingDeviceId.Contains(deviceId))
                    {
                        usingSettingsIndex = count;
                    }

                    count++;
                }
            }

            // Add snmpv1 parameter.
            if (setting.SNMPv1Settings.UseSNMPv1 == 1)
            {
                string community = string.Empty;
                // Uses the first configured community name only when user community names are
                // enabled; otherwise the community stays empty.
                if (setting.DiscoverSetting.UseUserCommunityName != 0)
                {
                    community = setting.DiscoverSetting.SNMPCommunityNames[0];
                }

                parameters.Add(new SnmpV1Parameters(community));
                // The v1 entry sits right after all v3 entries, so its position is count.
                if (setting.SNMPv1Settings.ArrayUsingDeviceId.Contains(deviceId))
                {
                    usingSettingsIndex = count;
                }
            }

            // Move specified snmp setting to head if it exist in last execution.
            if (usingSettingsIndex > 0)
            {
                // Index 0 needs no move; with v3 groups A and B and v1 entry V where B was
                // recorded, the order becomes B, A, V.
                var param = parameters[usingSettingsIndex];
                parameters.RemoveAt(usingSettingsIndex);
                parameters.Insert(0, param);
            }

            return parameters;
        }

        /// <summary>
        /// Returns null for a null or empty MAC. Otherwise it returns a parameter object whose
        /// password stays empty unless automatic password management is on and the first device
        /// parameter row for the MAC is enabled.
        /// </summary>
        public static MivolixSecurityParameters BuildMivolixSecurityParam(string macAddress)
        {
            if (Argument.IsNullOrEmpty(macAddress))
            {
                return null;
            }

            string password = string.Empty;

            var setting = DBAccessProcedure.GetAppSetting();
            // APD
            if (setting.PassManager.AutoPWManagement == 1)
            {
                var listDeviceParam = DBAccessProcedure.GetDeviceParam(macAddress);
                if (listDeviceParam != null && listDeviceParam.Count > 0)
                {
                    DeviceParam param = listDeviceParam[0];
                    if (param.Use == 1)
                    {
                        string apd;
                        AuthenticationUtility.DecryptPassword(param.Param, out apd);
                        password = apd;
                    }
                }
            }

            return new MivolixSecurityParameters(password, false);
        }


        public static void UpdateUsingSettings(string deviceId, Mivolix.Core.ISnmpParameters snmpParam, OptionSettings option)
        {
            if (string.IsNullOrEmpty(deviceId) || (snmpParam == null) || (option == null))
            {
                return;
            }

            // I don't think it will be called simultaneously, but.
            lock (m_Lock)
            {

                // Just to make sure, first delete all
                foreach (var group in option.SNMPv3Settings.SNMPv3CommonSettings)
                {
                    // Removing deviceId from every v3 group and from v1 first means the add below
                    // leaves it in at most one setting.
                    group.ArrayUsingDeviceId = DeleteFromArray(deviceId, group.ArrayUsingDeviceId);
                }

                option.SNMPv1Settings.ArrayUsingDeviceId = DeleteFromArray(deviceId, option.SNMPv1Settings.ArrayUsingDeviceId);


                // snmpv1
                if (snmpParam.Version == Mivolix.Core.SnmpVersion.V1)
                {
                    option.SNMPv1Settings.ArrayUsingDeviceId = AddToArray(deviceId, option.SNMPv1Settings.ArrayUsingDeviceId);
                    return;
                }

                // snmpv3
                if (snmpParam.Version == Mivolix.Core.SnmpVersion.V3 && (snmpParam as SnmpV3CommonParameters) != null)
                {
                    // SettingsNo is taken as a one-based position in SNMPv3CommonSettings, so
                    // setting 1 maps to index 0; a V3 parameter of any other type leaves the
                    // device in no setting.
                    var index = (snmpParam as SnmpV3CommonParameters).SettingsNo - 1;
                    option.SNMPv3Settings.SNMPv3CommonSettings[index].ArrayUsingDeviceId =
                        AddToArray(deviceId, option.SNMPv3Settings.SNMPv3CommonSettings[index].ArrayUsingDeviceId);
                }

                return;
            }
        }


        /// <summary>
        /// Returns a new array with item appended unless it is already present, so repeated calls
        /// add no duplicate.
        /// </summary>
        private static string[] AddToArray(string item, string[] baseArray)
        {
            // If it has been stored already, export without adding.
            var list = new List<string>(baseArray);
            if (!list.Contains(item))
            {
                list.Add(item);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns a new array without the first occurrence of item; an absent item yields an
        /// unchanged copy.
        /// </summary>
        private static string[] DeleteFromArray(string item, string[] baseArray)
        {
            var list = new List<string>(baseArray);
            list.Remove(item);
            return list.ToArray();
        }

        #endregion
    }

}
